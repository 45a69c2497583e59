/*
 * Checks Game's clock arithmetic and size, then the HUD text, on scenes built from GameScene's
 * parts. The constructor clears Host first, so no test sees another's objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    public GameTests() => Host.Clear();

    [Fact]
    public void Clock_CarriesMinutesBothWaysAndSizeSpansTheCorners()
    {
        Game game = GameScene.Game(new Vector2(2, 2), new Vector2(10, 6));
        Host.Frame();
        Assert.Equal(new Vector2(8, 4), game.Size);

        // 70 seconds is 1:10; taking away 30 borrows back the minute, leaving 0:40.
        game.Seconds = 70;
        game.Seconds += -30;
        Assert.Equal((0, 40f), (game.Minutes, game.Seconds));
        game.Seconds = 10;
        game.Seconds += -10;
        Assert.Equal((0, 0f), (game.Minutes, game.Seconds));
        game.Seconds = 150;
        Assert.Equal((2, 30f), (game.Minutes, game.Seconds));
        // With minutes already at 2, one 0.02 s frame takes 59.99 to 60.01, which carries into
        // minute 3 with 0.01 left.
        game.Seconds = 59.99f;
        Host.Frame();
        Assert.Equal((3, 0.01), (game.Minutes, System.Math.Round(game.Seconds, 2)));
    }

    [Fact]
    public void Hud_ShowsTheClockAndThePeopleBesideThePlayer()
    {
        Game game = GameScene.Game(new Vector2(-20, -12), new Vector2(20, 12));
        Player player = GameScene.Player(GameScene.At(0, 0));
        Host.Set(player, "initialStrength", 4);
        Text clock = new GameObject().AddComponent<Text>(), people = new GameObject().AddComponent<Text>();
        GameScene.Hud(clock, people);
        game.Seconds = 75.5f;
        Host.Frame();
        Assert.Equal(("1:15", "3"), (clock.text, people.text));
    }
}
