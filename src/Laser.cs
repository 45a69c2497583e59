using UnityEngine;

public class Laser : MonoBehaviour
{
    [SerializeField] private Explosion explosion;
    private float timer;

    // Start is called before the first frame update
    private void Start()
    {
        Player player = FindObjectOfType<Player>();
        transform.position = player.transform.position + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
    }

    // Update is called once per frame
    private void Update()
    {
        timer += Time.deltaTime;
        if (timer >= 3)
        {
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
