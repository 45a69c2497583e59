/*
 * A timed blast that destroys itself after duration seconds. Meanwhile, each collider entering its
 * trigger is killed if it carries a Target, HatGuy or Dog.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    [SerializeField] private float duration;
    private float timer;

    // Update is called once per frame
    private void Update()
    {
        timer += Time.deltaTime;
        if (timer >= duration)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        // Only one kind is killed per collider, and a Target takes priority over HatGuy and then
        // Dog.
        if (collider.GetComponent<Target>())
        {
            collider.GetComponent<Target>().Die_();
        }
        else if (collider.GetComponent<HatGuy>())
        {
            collider.GetComponent<HatGuy>().Die();
        }
        else if (collider.GetComponent<Dog>())
        {
            collider.GetComponent<Dog>().Die();
        }
    }
}
