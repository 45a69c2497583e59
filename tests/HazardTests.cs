/*
 * Drives the laser and explosion scripts frame by frame through Host and checks their timing,
 * where they land and what an explosion removes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests
{
    public HazardTests() => Host.Clear();

    [Fact]
    public void Lasers_LandByThePlayerAndExplodeAfterThreeSeconds()
    {
        Player player = GameScene.Player(GameScene.At(5, 5));
        GameScene.LaserManager();
        // 10.1 s is just past the 10 s gap that the next test expects between lasers before two
        // minutes, so exactly one laser should exist.
        Host.Run(10.1f);
        Laser laser = Assert.Single(Host.All<Laser>());
        Host.Frame();
        Assert.InRange(Vector3.Distance(laser.transform.position, player.transform.position), 0, 1.5f);

        Vector3 landing = laser.transform.position;
        Host.Run(3);
        // Object's bool conversion is false once the laser has been destroyed.
        Assert.False(laser);
        Assert.Equal(Round.Of(landing), Round.Of(Assert.Single(Host.All<Explosion>()).transform.position));
        Host.Run(1);
        Assert.Empty(Host.All<Explosion>());
    }

    [Fact]
    public void Lasers_ComeFasterAfterTwoAndFourMinutes()
    {
        GameScene.Player(GameScene.At(0, 0));
        GameScene.LaserManager();
        var seen = new HashSet<Laser>();
        var shots = new List<float>();
        for (int frame = 1; frame * Time.deltaTime < 255; frame++)
        {
            Host.Frame();
            // seen.Add is true only for a laser not seen before, so each laser's first frame is
            // recorded once.
            shots.AddRange(Host.All<Laser>().Where(seen.Add).Select(_ => frame * Time.deltaTime));
        }
        // The first shot at or after the time minus the last shot before it: shots at 90 and 100
        // give GapBefore(100) = 10.
        float GapBefore(float time) => shots.First(t => t >= time) - shots.Last(t => t < time);

        Assert.Equal(10, GapBefore(100), 0.1);
        Assert.Equal(5, GapBefore(200), 0.1);
        Assert.Equal(3, GapBefore(251), 0.1);
    }

    [Fact]
    public void Explosion_KillsWhatItTouchesAndOnlyAFollowerCostsStrength()
    {
        GameScene.Game(new Vector2(-20, -12), new Vector2(20, 12));
        GameScene.Camera();
        Player player = GameScene.Player(GameScene.At(0, 0));
        Target follower = GameScene.Target(GameScene.At(1, 0)), waiting = GameScene.Target(GameScene.At(3, 0));
        HatGuy hatGuy = GameScene.HatGuy(GameScene.At(3, 1));
        Dog dog = GameScene.Dog(GameScene.At(2.5f, -1));
        Host.Set(player, "initialStrength", 2);
        follower.Weight = 2;
        Host.Frame();
        // The expected 4 is initialStrength 2 plus the follower's weight of 2.
        Assert.Equal(4, player.Strength);

        GameScene.Explosion(GameScene.At(2.5f, 0));
        Host.Frame();
        Assert.Equal(new[] { false, false, false, false }, new[] { (bool)follower, waiting, hatGuy, dog });
        Assert.Equal(2, player.Strength);
    }
}
