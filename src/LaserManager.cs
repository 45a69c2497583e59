/*
 * Spawns a Laser as a child of this object: every 10 seconds for the first 120 seconds, every 5
 * seconds until 240, then every 3.
 */
using UnityEngine;

public class LaserManager : MonoBehaviour
{
    [SerializeField] private Laser leaser;
    private float timer;
    private float totalTime;
    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        timer += Time.deltaTime;
        totalTime += Time.deltaTime;
        if (totalTime < 120)
        {
            LVL1();
        }
        else if (totalTime < 240)
        {
            LVL2();
        }
        else
        {
            LVL3();
        }
    }

    private void LVL1()
    {
        if (timer >= 10)
        {
            Shoot();
        }
    }

    private void LVL2()
    {
        if (timer >= 5)
        {
            Shoot();
        }
    }

    private void LVL3()
    {
        if (timer >= 3)
        {
            Shoot();
        }
    }

    private void Shoot()
    {
        // Only a shot clears the interval timer, so when the level changes a shot fires at once if
        // the shorter interval has already passed.
        timer = 0;
        Instantiate(leaser, transform);
    }
}
