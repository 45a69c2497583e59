/*
 * Players move with arrow or WASD forces scaled by realSpeed. Update runs the timers for the three
 * power-ups, which control recruit radius, speed and hack mode. On trigger entry the player
 * recruits a waiting Target whose weight does not exceed strength. In hack mode it also recruits
 * any Target not in DIE status, and it turns a HatGuy into a following Target. Each strength
 * change also moves the camera along z. STATUS is the state set that Target switches on.
 */
using UnityEngine;

public enum STATUS
{
    WAITING,
    FOLLOWING,
    HAT,
    DIE
}

[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(Collider2D))]
public class Player : MonoBehaviour
{
    [SerializeField] private float speed;
    [SerializeField] private int initialStrength;
    private float realSpeed;
    private int strength;
    private Rigidbody2D rb;
    private Camera cam;
    private float originalDistance;

    private float speedModifier;
    private float distanceModifier;
    private float timerSpeed;
    private float timerDistance;
    private float timerHack;
    private bool hack;

    [SerializeField] private float expansionRate = 0.1f;
    [SerializeField] private float camDistance = 0.01f;

    private void Start()
    {
        // This CircleCollider2D radius is the recruit range; distance power-ups replace it and
        // Update restores it.
        originalDistance = GetComponent<CircleCollider2D>().radius;
        rb = GetComponent<Rigidbody2D>();
        strength = initialStrength;
        cam = FindObjectOfType<Camera>();
        realSpeed = speed;
    }

    // Update is called once per frame
    private void Update()
    {
        if (timerDistance > 0)
        {
            timerDistance -= Time.deltaTime;
            // The power-up value replaces the radius rather than scaling it, and it is rewritten
            // every frame while the timer runs.
            GetComponent<CircleCollider2D>().radius = distanceModifier;
        }
        else
        {
            GetComponent<CircleCollider2D>().radius = originalDistance;
            timerDistance = 0;
        }
        if (timerSpeed > 0)
        {
            timerSpeed -= Time.deltaTime;
            // The modifier is a fraction added to base speed: speed 300 with modifier 0.5 gives
            // 450.
            realSpeed = speed + (speed * speedModifier);
        }
        else
        {
            realSpeed = speed;
            timerSpeed = 0;
        }
        if (timerHack > 0)
        {
            timerHack -= Time.deltaTime;
        }
        else
        {
            hack = false;
            timerHack = 0;
        }
    }

    private void FixedUpdate()
    {
        Move();
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        // Because && binds tighter than ||, this accepts a waiting Target, or, in hack mode, a
        // Target not in DIE status or any HatGuy.
        if ((collider.gameObject.GetComponent<Target>()
           && collider.gameObject.GetComponent<Target>().Status.Equals(STATUS.WAITING))
           || (hack && collider.gameObject.GetComponent<Target>()
           && collider.gameObject.GetComponent<Target>().Status != STATUS.DIE
           || (hack && collider.gameObject.GetComponent<HatGuy>())))
        {
            if (collider.gameObject.GetComponent<HatGuy>())
            {
                // The new Target keeps its default weight of 1 and no region. Player is set before
                // StartFollowing because that call adds strength to the player before the Target's
                // own Start has run.
                Destroy(collider.gameObject.GetComponent<HatGuy>());
                collider.gameObject.AddComponent<Target>();
                collider.gameObject.GetComponent<Target>().Player = this;
                collider.gameObject.GetComponent<Target>().StartFollowing();
            }
            else if (collider.gameObject.GetComponent<Target>().Weight <= strength)
            {
                collider.gameObject.GetComponent<Target>().StartFollowing();
                collider.gameObject.GetComponent<Target>().FollowDistance += expansionRate;
            }
        }
    }

    private void Move()
    {
        // Velocity is cleared each step so only held keys move the body: opposite keys cancel out
        // and diagonals add two forces.
        rb.velocity = Vector3.zero;
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
        {
            rb.AddForce(transform.up * realSpeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            rb.AddForce(-transform.up * realSpeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            rb.AddForce(transform.right * realSpeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            rb.AddForce(-transform.right * realSpeed * Time.deltaTime);
        }
    }

    public void AddStrength(int value)
    {
        strength += value;
        // Each call moves the camera one camDistance step along z, whatever the value: toward
        // negative z on gains, back on losses.
        cam.transform.position -= new Vector3(0, 0, camDistance);
    }

    public void RemoveStrength(int value)
    {
        strength -= value;
        cam.transform.position += new Vector3(0, 0, camDistance);
    }

    public int Strength
    {
        get { return strength; }
    }

    public void ModSpeed(float mod, float time)
    {
        // A repeat pickup adds to the remaining time, but its modifier replaces the earlier one;
        // ModDistance and ActiveHack work the same way.
        timerSpeed += time;
        speedModifier = mod;
    }

    public void ModDistance(float mod, float time)
    {
        timerDistance += time;
        distanceModifier = mod;
    }

    public void ActiveHack(float time)
    {
        hack = true;
        timerHack += time;
    }

    public bool Hack
    {
        get { return hack; }
    }
}
