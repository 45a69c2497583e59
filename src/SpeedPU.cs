/*
 * On player contact, applies the speed modifier for duration seconds, starts the manager's speed
 * respawn countdown, then destroys itself.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class SpeedPU : PowerUp
{
    [SerializeField] private float modifier;
    [SerializeField] private float duration;

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.GetComponent<Player>())
        {
            FindObjectOfType<Player>().ModSpeed(modifier, duration);
            FindObjectOfType<PUManager>().SpeedPick();
            Destroy(gameObject);
        }
    }
}
