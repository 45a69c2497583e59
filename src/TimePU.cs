/*
 * On player contact, adds modifier seconds to the game clock, starts the manager's time respawn
 * countdown, then destroys itself.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class TimePU : PowerUp
{
    [SerializeField] private int modifier;

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.GetComponent<Player>())
        {
            FindObjectOfType<Game>().Seconds += modifier;
            FindObjectOfType<PUManager>().TimePick();
            Destroy(gameObject);
        }
    }
}
