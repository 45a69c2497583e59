/*
 * On player contact, grants hack mode for duration seconds, starts the manager's hack respawn
 * countdown, then destroys itself.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class HackPU : PowerUp
{
    [SerializeField] private float duration;

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.GetComponent<Player>())
        {
            FindObjectOfType<Player>().ActiveHack(duration);
            FindObjectOfType<PUManager>().HackPick();
            Destroy(gameObject);
        }
    }
}
