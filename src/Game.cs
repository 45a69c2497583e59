/*
 * Keeps score and play time, carrying seconds into whole minutes each frame, and measures the play
 * area once at start from two corner markers set in the Inspector. Other scripts read the time,
 * size and corners through properties and add points through AddScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game : MonoBehaviour
{
    int score = 0;
    float seconds;
    int minutes;

    [SerializeField]
    Transform min;
    [SerializeField]
    Transform max;

    Vector2 size;

    void Start()
    {
        Cursor.visible = false;
        // Takes the min corner from the max corner on each axis, so corners at (2,2) and (10,6) give
        // a size of (8,4).
        this.size = new Vector2
        (
            this.max.position.x - this.min.position.x,
            this.max.position.y - this.min.position.y
        );
    }

    void Update()
    {
        this.seconds += Time.deltaTime;

        // Carries one minute and keeps the remainder, so 59.98 plus 0.03 becomes one more minute
        // and 0.01 seconds.
        if (this.seconds >= 60)
        {
            this.minutes++;
            this.seconds -= 60;
        }
    }

    public void AddScore(int value = 1)
    {
        this.score += value;
    }

    public float Seconds
    {
        get { return this.seconds; }
        set
        {
            if (value < 0)
            {
                if (this.minutes > 0)
                {
                    this.seconds = 60 + value;
                    this.minutes--;
                }
                else
                    this.seconds = 0;
            }
            else if (value >= 0)
            {
                // Moves each whole minute out of value: 150 gives tmp 2.5, so two passes add two
                // minutes and leave 30 seconds.
                if (value > 60)
                {
                    float tmp = value / 60;

                    for (int a = 0; a < Mathf.Floor(tmp); a++)
                    {
                        value -= 60;
                        this.minutes++;
                    }

                    this.seconds = value;
                }
                else
                    this.seconds = value;
            }
        }
    }

    public int Minutes
    {
        get { return this.minutes; }
    }

    public Vector2 Size
    {
        get { return this.size; }
    }

    public Vector2 Min
    {
        get { return this.min.transform.position; }
    }
    public Vector2 Max
    {
        get { return this.max.transform.position; }
    }
}
