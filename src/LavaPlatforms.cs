/*
 * Emits moving lava platforms from a spawn point placed at a fixed height, every spawnTime
 * seconds. They move down from the top when up is set, and up from the bottom otherwise.
 */
using UnityEngine;

public class LavaPlatforms : MonoBehaviour
{

    public bool up;
    public float spawnTime;

    public GameObject platform;
    public GameObject spawn;
    public GameObject parent;
    float spawntime;

    // Use this for initialization
    void Start()
    {

        if (up)
        {
            // Assigning a Vector2 sets the spawn point's z to 0.
            spawn.transform.position = new Vector2(transform.position.x, 7.74f);
        }

        else
        {
            spawn.transform.position = new Vector2(transform.position.x, -3.35f);
        }

    }

    // Update is called once per frame
    void Update()
    {

        spawntime += 1 * Time.deltaTime;

        if (spawntime >= spawnTime)
        {

            if (up)
            {
                // The speed is set on the platform object before copying, so each instance starts
                // with it: -1.5 moves down from 7.74, +1.5 moves up from -3.35.
                platform.GetComponent<Lava1Plat>().speed = -1.5f;
            }

            else
            {
                platform.GetComponent<Lava1Plat>().speed = 1.5f;
            }

            // Copies go under parent, so moving or removing parent affects them.
            Instantiate(platform, spawn.transform.position, spawn.transform.rotation,parent.transform);
            spawntime = 0;

        }

    }
}
