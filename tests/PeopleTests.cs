/*
 * Checks how people, hat guys, dogs and regions behave over Host frames, reading positions, facing
 * and statuses rather than the scripts' own state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PeopleTests
{
    public PeopleTests() => Host.Clear();

    [Fact]
    public void Wander_AWaitingPersonDriftsAtHalfSpeedAndTurnsOnABump()
    {
        Target person = GameScene.Target(GameScene.At(0, 0));
        // A plain solid 1 by 1 box with no script. Its near edge is at x 1.5, so the person's 0.3
        // circle touches it only once its centre passes 1.2, beyond the 0.75 reached after one
        // second.
        GameScene.At(2, 0).AddComponent<BoxCollider2D>();

        Host.Run(1);
        Assert.Equal((0.75, 0, 0), Round.Of(person.transform.position));
        Host.Run(1);
        Assert.Equal((0.71, 0.71, 0), Round.Of(person.transform.right));
    }

    [Fact]
    public void Waves_AnEmptyRegionSendsTheNextLevelOnlyWhileThePlayerIsOutside()
    {
        // The player starts inside the 4 by 4 region, where the first frame is expected to send no
        // one.
        Player player = GameScene.Player(GameScene.At(10, 0));
        Region region = GameScene.Region(GameScene.At(10, 0), new Vector2(4, 4));
        Host.Frame();
        Assert.Empty(Host.All<Target>());

        // The player moves out to the origin, clear of the box that spans x 8 to 12.
        player.transform.position = Vector3.zero;
        var waves = new string[6];
        for (int i = 0; i < waves.Length; i++)
        {
            Host.Frame();
            var people = Host.All<Target>();
            Assert.All(people, t => Assert.True(region.GetComponent<BoxCollider2D>().bounds.Contains(t.transform.position)));
            waves[i] = people.Count + ":" + people.Min(t => t.Weight) + "-" + people.Max(t => t.Weight);
            // Killing everyone each frame empties the region, so each frame should send the next
            // wave; the sixth wave repeats the first.
            people.ForEach(t => t.Die_());
        }
        Assert.Equal(new[] { "10:1-1", "50:6-20", "50:21-50", "50:51-90", "50:100-500", "10:1-1" }, waves);
    }

    [Fact]
    public void HatGuy_HatsFollowersOnlyAndStopsAtItsMaximum()
    {
        GameScene.Game(new Vector2(-20, -12), new Vector2(20, 12));
        GameScene.Camera();
        Player player = GameScene.Player(GameScene.At(0, 0));
        Target first = GameScene.Target(GameScene.At(1, 0)), second = GameScene.Target(GameScene.At(-1, 0));
        Target waiting = GameScene.Target(GameScene.At(10, 0));
        HatGuy hatGuy = GameScene.HatGuy(GameScene.At(10, 5));
        Host.Set(hatGuy, "maxFollowers", 1);
        Host.Set(player, "initialStrength", 2);
        first.Weight = 2;
        Host.Frame();
        Assert.True(hatGuy.transform.position.x > 10);

        hatGuy.transform.position = waiting.transform.position;
        Host.Frame();
        // A waiting person gets no hat; (0.71, 0.71) is a facing of 45 degrees.
        Assert.Equal(STATUS.WAITING, waiting.Status);
        Assert.Equal((0.71, 0.71, 0), Round.Of(hatGuy.transform.right));

        hatGuy.transform.position = first.transform.position;
        Host.Frame();
        Assert.Equal((STATUS.HAT, Color.red), (first.Status, first.GetComponent<SpriteRenderer>().color));
        Assert.Equal(3, player.Strength);

        hatGuy.transform.position = second.transform.position;
        Host.Frame();
        // With maxFollowers at 1 and one hat already given, second stays a follower; the hat guy
        // now faces straight up.
        Assert.Equal(STATUS.FOLLOWING, second.Status);
        Assert.Equal((0, 1, 0), Round.Of(hatGuy.transform.right));
    }

    [Fact]
    public void Dog_AttacksThePlayerInRangeUnlessHackIsOn()
    {
        Player player = GameScene.Player(GameScene.At(0, 0));
        Dog dog = GameScene.Dog(GameScene.At(2, 0));
        // The dog's only solid circle is the force collider; the other one is its radius-3
        // trigger.
        CircleCollider2D force = Host.All<CircleCollider2D>().Single(c => c.gameObject == dog.gameObject && !c.isTrigger);
        Rigidbody2D body = dog.GetComponent<Rigidbody2D>();

        Host.Run(0.5f);
        // With the dog at x 2 and the player at 0, the dog faces -x, holds still as Static, and
        // its force circle grows to about 1.
        Assert.Equal((-1, 0, 0), Round.Of(dog.transform.right));
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Assert.Equal(1, force.radius, 0.05);

        player.transform.position = new Vector2(20, 0);
        Host.Run(0.5f);
        Assert.Equal((RigidbodyType2D.Dynamic, 0f), (body.bodyType, force.radius));
        Assert.NotEqual((2, 0, 0), Round.Of(dog.transform.position));

        // With hack on, even a player 1 away draws no attack.
        player.ActiveHack(5);
        player.transform.position = dog.transform.position + new Vector3(1, 0);
        Host.Run(0.5f);
        Assert.Equal((RigidbodyType2D.Dynamic, 0f), (body.bodyType, force.radius));
    }
}
