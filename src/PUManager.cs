/*
 * Places power-up prefabs at randomly chosen spawn points. Time and speed pickups spawn at start.
 * An extra wave at 60 seconds adds a distance pickup, and one at 120 seconds adds a hack pickup.
 * The pickup methods arm 60-second countdowns that respawn time, speed and hack pickups.
 */
using UnityEngine;

public class PUManager : MonoBehaviour
{
    [SerializeField] private PowerUp time;
    [SerializeField] private PowerUp speed;
    [SerializeField] private PowerUp distance;
    [SerializeField] private PowerUp hack;

    [SerializeField] private Transform[] spawnPoints;
    private float timer;
    private float timeTime;
    private float timeSpeed;
    private float timeDistance;
    private float timeHack;

    private bool lvl1;
    private bool lvl2;

    // Start is called before the first frame update
    private void Start()
    {
        SpawnRandom(time);
        SpawnRandom(speed);
    }

    // Update is called once per frame
    private void Update()
    {
        // The clock stops at 200, past both wave thresholds.
        if (timer < 200)
        {
            timer += Time.deltaTime;
        }

        // The else keeps both waves out of one frame; once lvl1 is set, the 120-second wave fires
        // on a later frame.
        if (timer > 60 && !lvl1)
        {
            lvl1 = true;

            SpawnRandom(time);
            SpawnRandom(speed);
            SpawnRandom(distance);
        }
        else if (timer > 120 && !lvl2)
        {
            lvl2 = true;

            SpawnRandom(time);
            SpawnRandom(speed);
            SpawnRandom(hack);
        }

        // After a pickup, each countdown runs down from 60. On the frame it drops below zero, a
        // replacement spawns and the countdown is parked at zero, where neither branch runs until
        // the next pickup.
        if (timeTime > 0)
        {
            timeTime -= Time.deltaTime;
        }
        else if (timeTime < 0)
        {
            SpawnRandom(time);
            timeTime = 0;
        }
        if (timeSpeed > 0)
        {
            timeSpeed -= Time.deltaTime;
        }
        else if (timeSpeed < 0)
        {
            SpawnRandom(speed);
            timeSpeed = 0;
        }
        if (timeHack > 0)
        {
            timeHack -= Time.deltaTime;
        }
        else if (timeHack < 0)
        {
            SpawnRandom(hack);
            timeHack = 0;
        }
    }

    private void SpawnRandom(PowerUp o)
    {
        // The integer Random.Range excludes its maximum, so any valid index can be chosen; an
        // empty array makes the indexing throw.
        int i = Random.Range(0, spawnPoints.Length);
        Instantiate(o, spawnPoints[i].position, spawnPoints[i].rotation);
    }

    public void SpeedPick()
    {
        timeSpeed = 60f;
    }

    public void TimePick()
    {
        timeTime = 60f;
    }

    public void HackPick()
    {
        timeHack = 60f;
    }
}
