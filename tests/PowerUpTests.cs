/*
 * Checks power-up spawning and effects in a scene rebuilt for each test: bounds, a player at the
 * origin, a camera and a power-up manager. Tests move simulated time with Host.Frame and Host.Run,
 * then check counts, the clock, travel, collider radius or statuses.
 */
using UnityEngine;
using Xunit;

public class PowerUpTests
{
    readonly Game game;
    readonly Player player;

    public PowerUpTests()
    {
        // Clear comes before anything is built, so each test starts from an empty host.
        Host.Clear();
        game = GameScene.Game(new Vector2(-20, -12), new Vector2(20, 12));
        player = GameScene.Player(GameScene.At(0, 0));
        GameScene.Camera();
        GameScene.PUManager(new Vector2(20, 20));
    }

    /// <summary>
    /// Order is Time, Speed, Distance, Hack, space-separated, as in "1 1 0 0".
    /// </summary>
    static string Counts() =>
        $"{Host.All<TimePU>().Count} {Host.All<SpeedPU>().Count} {Host.All<DistancePU>().Count} {Host.All<HackPU>().Count}";

    [Fact]
    public void PowerUps_SpawnByPlayTimeAndSixtySecondsAfterAPickUp()
    {
        Host.Frame();
        Assert.Equal("1 1 0 0", Counts());
        Host.Run(10);
        GameScene.PowerUp<TimePU>(GameScene.At(0, 0));
        GameScene.PowerUp<SpeedPU>(GameScene.At(0, 0));
        GameScene.PowerUp<HackPU>(GameScene.At(0, 0));
        // The three power-ups placed on the player are picked up in this frame, so the counts fall
        // back to the spawned pair.
        Host.Frame();
        Assert.Equal("1 1 0 0", Counts());

        // The pick-ups came at about ten seconds, so 51 more seconds passes the sixty-second mark.
        Host.Run(51);
        Assert.Equal("2 2 1 0", Counts());
        Host.Run(10);
        Assert.Equal("3 3 1 1", Counts());
        Host.Run(50);
        Assert.Equal("4 4 1 2", Counts());
    }

    [Fact]
    public void TimePU_AddsItsModifierToTheClockCarryingMinutes()
    {
        game.Seconds = 70;
        GameScene.PowerUp<TimePU>(GameScene.At(0, 0), ("modifier", -30));
        Host.Frame();
        // 70 seconds less 30 gives 0 minutes 40; adding 30 back gives 70, which carries to 1
        // minute 10.
        Assert.Equal((0, 40), (game.Minutes, System.Math.Round(game.Seconds)));

        GameScene.PowerUp<TimePU>(GameScene.At(0, 0), ("modifier", 30));
        Host.Frame();
        Assert.Equal((1, 10), (game.Minutes, System.Math.Round(game.Seconds)));
    }

    [Fact]
    public void SpeedPU_SpeedsThePlayerUpForItsDuration()
    {
        GameScene.PowerUp<SpeedPU>(GameScene.At(0, 0), ("modifier", 1f), ("duration", 1f));
        Host.Hold(KeyCode.D);
        Host.Frame();
        float Travel()
        {
            float start = player.transform.position.x;
            Host.Run(0.5f);
            return player.transform.position.x - start;
        }

        // Two units in half a second is the base speed of 4. A modifier of 1 doubles that to 4
        // units.
        Assert.Equal(4, Travel(), 0.01);
        Host.Run(1);
        Assert.Equal(2, Travel(), 0.01);
    }

    [Fact]
    public void DistancePU_SetsTheReachForItsDuration()
    {
        CircleCollider2D reach = player.GetComponent<CircleCollider2D>();
        GameScene.PowerUp<DistancePU>(GameScene.At(0, 0), ("modifier", 3f), ("duration", 1f));
        Host.Frame();
        Assert.Equal(3, reach.radius);
        Host.Run(1.1f);
        // After the duration, the radius goes back from the modifier's 3 to 1.5.
        Assert.Equal(1.5f, reach.radius);
    }

    [Fact]
    public void HackPU_RecruitsHatGuysAndHattedPeopleForItsDuration()
    {
        HatGuy hatGuy = GameScene.HatGuy(GameScene.At(10, 0));
        Target hatted = GameScene.Target(GameScene.At(-10, 0)), late = GameScene.Target(GameScene.At(0, -10));
        Host.Set(hatted, "status", STATUS.HAT);
        Host.Set(late, "status", STATUS.HAT);
        GameScene.PowerUp<HackPU>(GameScene.At(0, 0), ("duration", 1f));
        Host.Frame();

        hatGuy.transform.position = new Vector2(1, 0);
        hatted.transform.position = new Vector2(-1, 0);
        Host.Frame();
        // A destroyed Unity component tests false, but its GameObject keeps a Target that is now
        // following.
        Assert.False(hatGuy);
        Assert.Equal(STATUS.FOLLOWING, hatGuy.gameObject.GetComponent<Target>().Status);
        Assert.Equal(STATUS.FOLLOWING, hatted.Status);
        Assert.Equal(3, player.Strength);

        Host.Run(1);
        late.transform.position = new Vector2(0, 1);
        Host.Frame();
        // This target arrives only after the one-second hack has ended, so it keeps its hat.
        Assert.Equal(STATUS.HAT, late.Status);
    }
}
