/*
 * Plays two roles set by flags. With spawn, the object is a trigger that creates a stone at
 * pointSpawn one second after the player enters. With stone, it rolls along x and spins its first
 * child until ground lies within 2.8 units ahead.
 */
using UnityEngine;

public class StoneRoll : MonoBehaviour
{
    public bool spawn;
    public bool stone;

    public GameObject stoneSpawn, pointSpawn;
    public float speed;
    bool stop;

    private void Start()
    {

    }

    private void Update()
    {
        if (stone)
        {
            // Ground within 1.8 units below locks the vertical position so the stone keeps its
            // height.
            if (Physics2D.Raycast(transform.position, Vector2.down, 1.8f, 1 << LayerMask.NameToLayer("Ground")))
            {
                GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionY;
            }

            if (Physics2D.Raycast(transform.position, Vector2.right, 2.8f, 1 << LayerMask.NameToLayer("Ground")))
            {
                stop = true;
            }

            if (!stop)
            {
                transform.Translate(speed * Time.deltaTime, 0, 0);

                transform.GetChild(0).Rotate(0, 0, -100 * Time.deltaTime);
            }
            else
            {
                // Freezing the body and disabling the script ends all rolling and raycasts.
                GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
                GetComponent<StoneRoll>().enabled = false;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (spawn && other.tag == "Player")
        {
            Invoke("SpawnStone", 1);

            // Cleared at once so player entries before the stone appears start no new stone.
            spawn = false;
        }
    }

    void SpawnStone()
    {
        Instantiate(stoneSpawn, pointSpawn.transform.position, pointSpawn.transform.rotation, transform);
    }
}
