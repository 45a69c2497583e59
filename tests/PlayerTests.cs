/*
 * Checks player movement, the camera, recruiting and following. Each test class clears Host's
 * scene in its constructor, which also reseeds Random with 0, so every run repeats exactly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in keeps one static scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
    public PlayerTests() => Host.Clear();

    [Fact]
    public void Move_HeldKeysPushThePlayerThatWayAtItsSpeed()
    {
        Player player = GameScene.Player(GameScene.At(0, 0));
        // Holds the keys for one second from wherever the player is and returns how far the player
        // moved; the keys stay held until the next call.
        Vector3 Moved(params KeyCode[] keys)
        {
            Vector3 start = player.transform.position;
            Host.Hold(keys);
            Host.Run(1);
            return player.transform.position - start;
        }

        // UpArrow and S move the player on y, and D and A on x; holding nothing must leave the
        // player exactly still.
        Assert.Equal(4, Moved(KeyCode.D).x, 0.01);
        Assert.Equal(4, Moved(KeyCode.UpArrow).y, 0.01);
        Assert.Equal(-4, Moved(KeyCode.A).x, 0.01);
        Assert.Equal(-4, Moved(KeyCode.S).y, 0.01);
        Assert.Equal(Vector3.zero, Moved());
    }

    [Fact]
    public void Camera_KeepsOverThePlayerAndBacksOffWithStrength()
    {
        Camera camera = GameScene.Camera();
        Player player = GameScene.Player(GameScene.At(0, 0));
        Host.Hold(KeyCode.D, KeyCode.W);
        Host.Run(1);
        // No frame runs between the strength changes and the checks, so the camera's z is expected
        // to follow at once.
        player.AddStrength(2);
        // One second of D+W puts both the player and the camera at (4, 4).
        Assert.Equal((4, 4, -10.01), Round.Of(camera.transform.position));
        player.RemoveStrength(1);
        Assert.Equal(-10, camera.transform.position.z, 0.0001);
    }

    [Fact]
    public void Recruit_TakesThePeopleInReachThatTheStrengthCanCarry()
    {
        GameScene.Game(new Vector2(-20, -12), new Vector2(20, 12));
        GameScene.Camera();
        Player player = GameScene.Player(GameScene.At(0, 0));
        GameScene.Region(GameScene.At(1.2f, 0), new Vector2(0.8f, 0.8f));
        Host.Set(player, "initialStrength", 2);
        Target carried = GameScene.Target(GameScene.At(0, 1)), heavy = GameScene.Target(GameScene.At(-1, 0));
        carried.Weight = 2;
        heavy.Weight = 20;

        // This first frame lets the region send its first wave.
        Host.Frame();
        // The wave's chance guests would hat the recruits.
        Host.All<HatGuy>().ForEach(h => Object.Destroy(h.gameObject));
        Host.All<Dog>().ForEach(d => Object.Destroy(d.gameObject));
        var wave = Host.All<Target>().Where(t => t != heavy && t != carried).ToList();
        Host.Frame();

        Assert.All(wave, t => Assert.Equal((STATUS.FOLLOWING, Color.green), (t.Status, t.GetComponent<SpriteRenderer>().color)));
        Assert.Equal(STATUS.FOLLOWING, carried.Status);
        // 2 from initialStrength, 2 from carried and 10 from a wave of ten people of weight 1, as
        // in PeopleTests' first wave, make 14; heavy's 20 is left out.
        Assert.Equal(14, player.Strength);
        Assert.Equal(STATUS.WAITING, heavy.Status);
        // The recruits left the region's list, so it has sent its next wave.
        Assert.Equal(51, Host.All<Target>().Count(t => t.Status == STATUS.WAITING));
    }

    [Fact]
    public void Follow_AFollowerFacesThePlayerAndClosesIn()
    {
        GameScene.Game(new Vector2(-20, -12), new Vector2(20, 12));
        GameScene.Camera();
        Player player = GameScene.Player(GameScene.At(0, 0));
        Target follower = GameScene.Target(GameScene.At(1, 0));
        Host.Frame();
        // The first frame has recruited the follower at (1, 0); the player then jumps to 4 above
        // it.
        player.transform.position = new Vector2(1, 4);

        Host.Run(0.5f);
        Vector3 toPlayer = player.transform.position - follower.transform.position;
        Assert.Equal(Round.Of(toPlayer / Vector3.Distance(player.transform.position, follower.transform.position)), Round.Of(follower.transform.right));
        // The gap shrinks from 4 to about 3.25, so the follower is expected to climb 0.75 in half
        // a second.
        Assert.Equal(4 - 0.75, toPlayer.y, 0.05);

        Host.Run(3);
        Assert.True(Vector3.Distance(player.transform.position, follower.transform.position) < follower.FollowDistance);
        // Once near the player, the follower is expected to have slowed almost to a stop.
        Assert.True(follower.GetComponent<Rigidbody2D>().velocity.y < 0.1f);
    }
}
