/*
 * A roaming enemy that pushes itself forward and turns 45 degrees on each collision. When the
 * player's non-trigger collider stays in one of its triggers and the player is not hacking, it
 * faces the player, becomes a static body and grows the force circle. When the player leaves, the
 * circle is reset, the dog turns and it becomes dynamic again. Die stops all of this before the
 * object is destroyed.
 */
using UnityEngine;

[RequireComponent(typeof(CircleCollider2D))]
[RequireComponent(typeof(BoxCollider2D))]
public class Dog : MonoBehaviour
{
    [SerializeField] private float speed;
    [SerializeField] private CircleCollider2D force;
    private Rigidbody2D rb;
    private Player player;
    private bool attacking;
    private float timer;
    private bool dead;

    public bool Dead
    {
        get { return dead; }
    }

    // Start is called before the first frame update
    private void Start()
    {
        // The force circle starts at zero and only grows while attacking.
        force.radius = 0;
        player = FindObjectOfType<Player>();
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    private void Update()
    {
        if (attacking && !dead)
        {
            // Radius grows two units per second with no cap, so 0.75 s of attacking gives 1.5.
            force.radius += Time.deltaTime * 2;
        }
    }

    private void FixedUpdate()
    {
        if (!attacking && !dead)
        {
            // Velocity is cleared each step so the applied force alone sets the speed, with no
            // build-up between steps.
            rb.velocity = Vector3.zero;
            rb.AddForce(transform.right * speed * Time.deltaTime);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (!attacking && !dead)
        {
            transform.Rotate(0, 0, 45);
        }
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        if (!dead && collider.GetComponent<Player>() && !collider.isTrigger)
        {
            attacking = false;
            force.radius = 0;
            transform.Rotate(0, 0, 45);
            rb.bodyType = RigidbodyType2D.Dynamic;
        }
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
        if (!dead && collider.GetComponent<Player>() && !collider.isTrigger && !collider.GetComponent<Player>().Hack)
        {
            Vector3 vectorToTarget = player.transform.position - transform.position;
            float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            attacking = true;
            rb.bodyType = RigidbodyType2D.Static;
        }
    }

    public void Die()
    {
        dead = true;
        GetComponentInChildren<SpriteRenderer>().color = Color.yellow;
        Destroy(gameObject);
    }
}
