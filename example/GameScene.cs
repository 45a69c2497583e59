// The game's scene, built in code as the engine would load it from the scene file: each object with
// its components and Inspector values. Prefabs come from Host.Prefab(), out of the scene; sprites are blank.
using UnityEngine;
using UnityEngine.UI;

public static class GameScene
{
    /// <summary>
    /// Lays out the scene that Program plays. Each object joins Host's scene list as it is made,
    /// and Host.Frame sends Start, FixedUpdate and Update in that list's order, so the order of
    /// these calls is also the order the scripts run in each frame.
    /// </summary>
    public static (Player player, Camera camera, Text clock, Text people) Build()
    {
        Game(new Vector2(-20, -12), new Vector2(20, 12));
        Camera camera = Camera();
        Player player = Player(At(0, 0));
        Text clock = new GameObject().AddComponent<Text>(), people = new GameObject().AddComponent<Text>();
        Hud(clock, people);
        // Two 6 by 6 trigger boxes on either side of the player's start; each Region call makes
        // its own templates, so the two regions share none.
        Region(At(10, 0), new Vector2(6, 6));
        Region(At(-10, 0), new Vector2(6, 6));
        LaserManager();
        PUManager(new Vector2(0, 6), new Vector2(0, -6), new Vector2(8, 8));
        return (player, camera, clock, people);
    }

    /// <summary>
    /// Makes an object in the scene with only its Transform, at z 0. It serves both as a bare
    /// position marker and as the base the builders below fit out.
    /// </summary>
    public static GameObject At(float x, float y)
    {
        var go = new GameObject();
        go.transform.position = new Vector2(x, y);
        return go;
    }

    /// <summary>
    /// The corners go in as the Transforms of two marker objects, not as vectors. Host.Set throws
    /// if Game has no public or [SerializeField] field of that name.
    /// </summary>
    public static Game Game(Vector2 min, Vector2 max)
    {
        Game game = new GameObject().AddComponent<Game>();
        Host.Set(game, "min", At(min.x, min.y).transform);
        Host.Set(game, "max", At(max.x, max.y).transform);
        return game;
    }

    public static Camera Camera()
    {
        var go = new GameObject();
        go.transform.position = new Vector3(0, 0, -10);
        go.AddComponent<CamCode>();
        return go.AddComponent<Camera>();
    }

    /// <summary>
    /// The player has two colliders: a trigger circle of radius 1.5, which in Host.Step raises
    /// trigger messages with whatever it overlaps, and a solid 0.8 by 0.8 box.
    /// </summary>
    public static Player Player(GameObject go)
    {
        go.AddComponent<Rigidbody2D>();
        Trigger(go.AddComponent<CircleCollider2D>()).radius = 1.5f;
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
        go.AddComponent<SpriteRenderer>();
        Player player = go.AddComponent<Player>();
        Host.Set(player, "speed", 10000f);
        Host.Set(player, "initialStrength", 1);
        return player;
    }

    public static HUD Hud(Text clock, Text people)
    {
        HUD hud = new GameObject().AddComponent<HUD>();
        Host.Set(hud, "clock", clock);
        Host.Set(hud, "people", people);
        return hud;
    }

    /// <summary>
    /// People are solid: Body gives them a 0.3 circle that is not a trigger, so bumping another
    /// solid collider sends OnCollisionEnter2D rather than trigger messages.
    /// </summary>
    public static Target Target(GameObject go)
    {
        Body(go, 0.3f);
        Target target = go.AddComponent<Target>();
        Host.Set(target, "speed", 3750f);
        return target;
    }

    public static HatGuy HatGuy(GameObject go)
    {
        Body(go, 0.4f);
        HatGuy hatGuy = go.AddComponent<HatGuy>();
        Host.Set(hatGuy, "speed", 3750f);
        Host.Set(hatGuy, "maxFollowers", 3);
        return hatGuy;
    }

    public static Dog Dog(GameObject go)
    {
        go.AddComponent<Rigidbody2D>();
        Trigger(go.AddComponent<CircleCollider2D>()).radius = 3;
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
        // A second circle, solid and at the default radius 0.5, is passed to Dog through its force
        // field. It is added after the radius-3 trigger, so GetComponent<CircleCollider2D> on a
        // dog finds the trigger, not this one.
        CircleCollider2D force = go.AddComponent<CircleCollider2D>();
        go.AddComponent<SpriteRenderer>();
        Dog dog = go.AddComponent<Dog>();
        Host.Set(dog, "speed", 3750f);
        Host.Set(dog, "force", force);
        return dog;
    }

    /// <summary>
    /// The three templates come from Host.Prefab, so they sit outside the scene, get no messages
    /// and are not counted by Host.All; only their copies are.
    /// </summary>
    public static Region Region(GameObject go, Vector2 size)
    {
        Trigger(go.AddComponent<BoxCollider2D>()).size = size;
        Region region = go.AddComponent<Region>();
        Host.Set(region, "baseModel", Target(Host.Prefab()));
        Host.Set(region, "hat", HatGuy(Host.Prefab()));
        Host.Set(region, "dog", Dog(Host.Prefab()));
        return region;
    }

    public static LaserManager LaserManager()
    {
        // The manager's field is named leaser. Object.Clone only redirects fields that point
        // inside the copied object, so every laser copy keeps pointing at this one Explosion
        // template.
        LaserManager manager = new GameObject().AddComponent<LaserManager>();
        Laser laser = Host.Prefab().AddComponent<Laser>();
        Host.Set(laser, "explosion", Explosion(Host.Prefab()));
        Host.Set(manager, "leaser", laser);
        return manager;
    }

    public static Explosion Explosion(GameObject go)
    {
        Trigger(go.AddComponent<CircleCollider2D>()).radius = 1.5f;
        Explosion explosion = go.AddComponent<Explosion>();
        Host.Set(explosion, "duration", 1f);
        return explosion;
    }

    public static PUManager PUManager(params Vector2[] spawnPoints)
    {
        PUManager manager = new GameObject().AddComponent<PUManager>();
        Host.Set(manager, "time", PowerUp<TimePU>(Host.Prefab(), ("modifier", -30)));
        Host.Set(manager, "speed", PowerUp<SpeedPU>(Host.Prefab(), ("modifier", 1f), ("duration", 5f)));
        Host.Set(manager, "distance", PowerUp<DistancePU>(Host.Prefab(), ("modifier", 3f), ("duration", 5f)));
        Host.Set(manager, "hack", PowerUp<HackPU>(Host.Prefab(), ("duration", 10f)));
        Host.Set(manager, "spawnPoints", System.Array.ConvertAll(spawnPoints, p => At(p.x, p.y).transform));
        return manager;
    }

    /// <summary>
    /// Gives the object a default 1 by 1 trigger box, adds T, then sets each named field in order.
    /// A name that is not a serialized field makes Host.Set throw, with the earlier fields already
    /// set.
    /// </summary>
    public static T PowerUp<T>(GameObject go, params (string field, object value)[] fields) where T : PowerUp, new()
    {
        Trigger(go.AddComponent<BoxCollider2D>());
        T powerUp = go.AddComponent<T>();
        foreach ((string field, object value) in fields)
            Host.Set(powerUp, field, value);
        return powerUp;
    }

    static void Body(GameObject go, float radius)
    {
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>().radius = radius;
        go.AddComponent<SpriteRenderer>();
    }

    static T Trigger<T>(T collider) where T : Collider2D
    {
        collider.isTrigger = true;
        return collider;
    }
}
