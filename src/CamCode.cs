using UnityEngine;

public class CamCode : MonoBehaviour
{
    private Player player;
    // Start is called before the first frame update
    private void Start()
    {
        player = FindObjectOfType<Player>();
    }

    // Update is called once per frame
    private void Update()
    {
        transform.position = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);
    }
}
