/*
 * With control set, spawns a treeFall copy as a child every spawnTime seconds. Without it, the
 * object falls at speedFall and is destroyed once it reaches world y -10.
 */
using UnityEngine;

public class TreeFallWater : MonoBehaviour
{
    public bool control;
    public float spawnTime, speedFall;
    public GameObject treeFall;

    float spawntime;
    private void Start()
    {

    }

    private void Update()
    {
        if (control)
        {
            spawntime += 1 * Time.deltaTime;

            if (spawntime >= spawnTime)
            {
                Instantiate(treeFall, transform.position, transform.rotation, transform);
                spawntime = 0;
            }
        }
        else
        {
            transform.Translate(0, -speedFall * Time.deltaTime, 0);

            if (transform.position.y <= -10)
            {
                Destroy(gameObject);
            }
        }
    }
}
