/*
 * Pushes a character along its local right axis, counts the hats it hands out and turns it 45
 * degrees on each collision. Once the count reaches maxFollowers or the character is dead, it is
 * no longer pushed and ignores collisions.
 */
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
[RequireComponent(typeof(Rigidbody2D))]
public class HatGuy : MonoBehaviour
{
    [SerializeField]
    float speed;
    [SerializeField]
    int maxFollowers = 10;

    int followers =0;

    Rigidbody2D rb;
    // Start is called before the first frame update
    
    void Start()
    {
        this.rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    bool dead = false;
    void FixedUpdate()
    {
        if (!this.dead)
        {
            if (this.followers < this.maxFollowers)
            {
                // Clearing the velocity before the push means the speed comes from this step's
                // force alone instead of building up over steps.
                rb.velocity = Vector3.zero;
                rb.AddForce(this.transform.right * this.speed * Time.deltaTime);
            }
        }
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (!this.dead)
        {
            if (this.followers < this.maxFollowers)
            {
                // Only a Target whose Status is FOLLOWING gets a hat and raises the count, but any
                // collision below the limit turns the character.
                if (collision.collider.GetComponent<Target>())
                    if (collision.collider.GetComponent<Target>().Status.Equals(STATUS.FOLLOWING))
                    {
                        collision.collider.GetComponent<Target>().PutHat();
                        this.followers++;
                    }
                this.transform.Rotate(0, 0, 45);
            }
        }
    }
    public void Die()
    {
        this.dead = true;
        this.GetComponentInChildren<SpriteRenderer>().color = Color.yellow;
        Destroy(this.gameObject);
    }
    public bool Dead
    {
        get { return this.dead; }
    }

}
