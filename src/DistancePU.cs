/*
 * When the player's body enters this trigger, it gives the player a collider radius of modifier
 * for duration seconds, then destroys itself.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class DistancePU : PowerUp
{
    [SerializeField] private float modifier;
    [SerializeField] private float duration;

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.GetComponent<Player>())
        {
            FindObjectOfType<Player>().ModDistance(modifier, duration);
            Destroy(gameObject);
        }
    }
}
