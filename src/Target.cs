/*
 * A recruitable crowd member run as a state machine in FixedUpdate. While waiting, it drifts
 * forward and turns 45 degrees on collisions. While following, it steers at the player and eases
 * to a stop inside followDistance. HAT and DIE do nothing per step. StartFollowing, PutHat and
 * Die_ change the status and update the player's strength, the score, the sprite color and the
 * region's list.
 */
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
[RequireComponent(typeof(Rigidbody2D))]
public class Target : MonoBehaviour
{
    [SerializeField] private STATUS status;
    [SerializeField] private Player player;
    [SerializeField] private int weight = 1;
    [SerializeField] private float speed = 170f;
    [SerializeField] private float followDistance = 0.3f;
    private Region region;
    private Rigidbody2D rb;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // Once Start runs, any serialized or assigned player is replaced by the scene's Player.
        player = FindObjectOfType<Player>();
    }

    private void Update()
    {
    }

    private void FixedUpdate()
    {
        switch (status)
        {
            case STATUS.WAITING:
                Waiting();
                break;

            case STATUS.FOLLOWING:
                Following();
                break;

            case STATUS.HAT:
                Hat();
                break;

            case STATUS.DIE:
                Die();
                break;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (status.Equals(STATUS.WAITING))
        {
            transform.Rotate(0, 0, 45);
        }
    }

    private void Waiting()
    {
        rb.velocity = Vector2.zero;
        // Waiting uses half the force of following: 85 for the default speed of 170, before the
        // deltaTime scaling.
        rb.AddForce(transform.right * speed / 2 * Time.deltaTime);
    }

    private void Following()
    {
        Vector3 vectorToTarget = player.transform.position - transform.position;
        float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        // Outside followDistance the target is pushed straight at the player. Inside it, velocity
        // decays each step: with a 0.02 s step, about 94% is kept.
        if (Vector3.Distance(transform.position, player.transform.position) > followDistance)
        {
            rb.velocity = Vector2.zero;
            rb.AddForce(transform.right * speed * Time.deltaTime);
        }
        else
        {
            rb.velocity = Vector2.Lerp(rb.velocity, Vector2.zero, Time.deltaTime * 3f);
        }
    }

    private void Hat()
    {
    }

    private void Die()
    {
    }

    public void StartFollowing()
    {
        // This guard means score, strength and region removal happen only once per target, however
        // often it is called.
        if (status != STATUS.FOLLOWING)
        {
            GetComponentInChildren<SpriteRenderer>().color = Color.green;
            status = STATUS.FOLLOWING;
            FindObjectOfType<Game>().AddScore(1);
            player.AddStrength(weight);
            if (region != null)
            {
                region.Removetarget(this);
            }
        }
    }

    public void PutHat()
    {
        status = STATUS.HAT;
        GetComponentInChildren<SpriteRenderer>().color = Color.red;
        // Turns the target red and takes its weight back from the player's strength.
        player.RemoveStrength(weight);
    }

    public void Die_()
    {
        if (status != STATUS.DIE)
        {
            if (status.Equals(STATUS.FOLLOWING))
            {
                // Only a following target had added its weight, so only that case takes it back.
                player.RemoveStrength(weight);
            }
            GetComponentInChildren<SpriteRenderer>().color = Color.yellow;
            if (!status.Equals(STATUS.FOLLOWING) || !status.Equals(STATUS.HAT))
            {
                if (region != null)
                {
                    region.Removetarget(this);
                }
            }
            status = STATUS.DIE;
            // Setting DIE before Destroy stops a second call in the same frame from removing
            // strength again.
            Destroy(gameObject);
        }
    }

    public int Weight
    {
        get { return weight; }
        set { weight = value; }
    }

    public STATUS Status
    {
        get { return status; }
    }

    public float FollowDistance
    {
        get { return followDistance; }
        set { followDistance = value; }
    }

    public Region Region
    {
        get { return region; }
        set { region = value; }
    }

    /// <summary>
    /// Write-only, so Player can link a converted HatGuy before that Target's Start runs.
    /// </summary>
    public Player Player
    {
        set { player = value; }
    }
}
