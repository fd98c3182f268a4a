/*
 * One script with two roles, chosen by spawn: a spawner that cycles through spawn points on a
 * timer, or a spawned bush that moves along its local y until a Ground raycast hits.
 */
using UnityEngine;

public class BushFall : MonoBehaviour
{

    public bool spawn;
    public GameObject bushFall;
    public Transform[] spawnPoints;
    public float spawnTime;
    float fade = 1;

    public float speed;
    float spTime;
    int idSpawn;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (spawn == true)
        {

            spTime += 1f * Time.deltaTime;
            
            // Each spawnTime seconds one bush is made at the current point, and the index then
            // cycles 0 to 4, so at least five spawnPoints are needed.
            if(spTime >= spawnTime)
            {
                Instantiate(bushFall, spawnPoints[idSpawn].transform.position, spawnPoints[idSpawn].transform.rotation);
                idSpawn += 1;
                spTime = 0;
            }

            if(idSpawn > 4)
            {
                idSpawn = 0;
            }

        }

        else
        {


            // The ray reaches 1 unit down on the Ground layer; on a hit, the child sprite's alpha
            // drains at 1 per second and the object is destroyed after 0.7 seconds.
            if (Physics2D.Raycast(transform.position, Vector2.down, 1, 1 << LayerMask.NameToLayer("Ground")))
            {
                fade -= 1f * Time.deltaTime;
                transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, fade);
                Destroy(gameObject, 0.7f);
            }

            else
            {
                // The sign of speed decides which way it moves along local y.
                transform.Translate(0, speed * Time.deltaTime, 0);
            }

        }


    }

    void Repeate()
    {

        spTime = 0;

    }

}
