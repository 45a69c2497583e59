/*
 * A box-shaped area that spawns waves of Targets. When its list of targets is empty and the player
 * is outside its bounds, it advances a level that cycles from 1 to 5. Each wave may add a dog
 * and/or hat guy, then spawns groups of Targets with set counts and weights. Each spawned Target
 * holds this region and calls Removetarget when it is recruited or killed; that empties the list
 * and opens the next wave.
 */
using System.Collections.Generic;
using UnityEngine;

public class Region : MonoBehaviour
{
    [SerializeField] private HatGuy hat;
    [SerializeField] private Dog dog;
    [SerializeField] private Target baseModel;

    private Vector2 size;
    private int level;

    private List<Target> targets;

    // Start is called before the first frame update
    private void Start()
    {
        targets = new List<Target>();
        // The collider's local size is used with transform.position as the spawn rectangle;
        // collider offset and scale are not applied.
        size = GetComponent<BoxCollider2D>().size;
    }

    // Update is called once per frame
    private void Update()
    {
        // The list is also empty right after Start, so the first wave spawns on the first frame
        // the player is outside the box.
        if (targets.Count == 0)
        {
            if (!GetComponent<BoxCollider2D>().bounds.Contains(FindObjectOfType<Player>().transform.position))
                NextLevel();
        }
    }

    private void NextLevel()
    {
        // Levels run 1 through 5 and then wrap back to 1.
        level++;
        if (level > 5)
        {
            level = 1;
        }

        switch (level)
        {
            case 1:
                // Each vector is (count, weight): level 1 spawns 10 targets of weight 1, and a
                // count of 0 skips that slot.
                CreateWave(new Vector2(10, 1), new Vector2(0, 2), new Vector2(0, 3), new Vector2(0, 4), new Vector2(0, 5));
                break;

            case 2:
                CreateWave(new Vector2(10, 6), new Vector2(20, 10), new Vector2(10, 15), new Vector2(10, 20), new Vector2(0, 0));
                break;

            case 3:
                CreateWave(new Vector2(5, 21), new Vector2(20, 30), new Vector2(15, 40), new Vector2(10, 50), new Vector2(0, 0));
                break;

            case 4:
                CreateWave(new Vector2(5, 51), new Vector2(10, 60), new Vector2(10, 70), new Vector2(15, 75), new Vector2(10, 90));
                break;

            case 5:
                CreateWave(new Vector2(15, 100), new Vector2(10, 150), new Vector2(10, 200), new Vector2(10, 250), new Vector2(5, 500));
                break;
        }
    }

    private void CreateWave(Vector2 lvl1, Vector2 lvl2, Vector2 lvl3, Vector2 lvl4, Vector2 lvl5)
    {
        Vector2[] lvls = { lvl1, lvl2, lvl3, lvl4, lvl5 };

        // The integer range gives 1 to 9, so values 6 to 9 give a 4-in-9 chance of extra enemies.
        if (Random.Range(1, 10) > 5)
        {
            // cnt is 1 to 8: 1–3 spawns a dog, 4–6 a hat guy, 7–8 both.
            int cnt = Random.Range(1, 9);
            if (cnt <= 3)
            {
                // Enemies are not added to targets, so they never hold back the next wave.
                Vector3 pos = new Vector3(Random.Range(transform.position.x - size.x / 2, gameObject.transform.position.x + size.x / 2), Random.Range(transform.position.y - size.y / 2, gameObject.transform.position.y + size.y / 2), 0);
                Dog dogGuy = Instantiate(dog, pos, transform.rotation);
                dogGuy.transform.Rotate(0, 0, Random.Range(0, 360));
            }
            else if (cnt > 3 && cnt <= 6)
            {
                Vector3 pos = new Vector3(Random.Range(transform.position.x - size.x / 2, gameObject.transform.position.x + size.x / 2), Random.Range(transform.position.y - size.y / 2, gameObject.transform.position.y + size.y / 2), 0);
                HatGuy hatGuy = Instantiate(hat, pos, transform.rotation);
                hatGuy.transform.Rotate(0, 0, Random.Range(0, 360));
            }
            else if (cnt > 6)
            {
                Vector3 pos = new Vector3(Random.Range(transform.position.x - size.x / 2, gameObject.transform.position.x + size.x / 2), Random.Range(transform.position.y - size.y / 2, gameObject.transform.position.y + size.y / 2), 0);
                Dog dogGuy = Instantiate(dog, pos, transform.rotation);
                dogGuy.transform.Rotate(0, 0, Random.Range(0, 360));

                pos = new Vector3(Random.Range(transform.position.x - size.x / 2, gameObject.transform.position.x + size.x / 2), Random.Range(transform.position.y - size.y / 2, gameObject.transform.position.y + size.y / 2), 0);
                HatGuy hatGuy = Instantiate(hat, pos, transform.rotation);
                hatGuy.transform.Rotate(0, 0, Random.Range(0, 360));
            }
        }

        // Each target gets a random spot and facing, the slot's weight, and this region.
        foreach (var lvl in lvls)
        {
            if (lvl.x > 0)
            {
                for (int i = 0; i < lvl.x; i++)
                {
                    Vector3 position = new Vector3(Random.Range(transform.position.x - size.x / 2
                        , transform.position.x + size.x / 2), Random.Range(transform.position.y - size.y / 2
                        , transform.position.y + size.y / 2), 0);
                    Target t = Instantiate(baseModel, position
                        , transform.rotation);
                    // Casting truncates the weight. Level 2, for example, yields 10 targets of
                    // weight 6, 20 of weight 10, 10 of 15 and 10 of 20, 50 in all.
                    t.Weight = (int)lvl.y;
                    t.transform.Rotate(new Vector3(0, 0, Random.Range(0, 360)));
                    t.Region = this;
                    targets.Add(t);
                }
            }
        }
    }

    public void Removetarget(Target t)
    {
        // Removing a target that is absent, or was already removed, leaves the list unchanged.
        targets.Remove(t);
    }
}
