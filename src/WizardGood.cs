/*
 * Moves a helper around waypoints and drops a potion at random intervals, only while the Boss4 it
 * watches still has life.
 */
using UnityEngine;

public class WizardGood : MonoBehaviour
{
    public Boss4 boss;
    public float speed;
    public GameObject potion;
    public Transform[] moveTo;
    private int goIndex;
    private int change;

    public AudioSource[] sf;

    private float disMoveTo;
    private float spawnPotionTime;
    private float spawnTime;
    // Start is called before the first frame update
    void Start()
    {
        // Integer arguments pick the int overload, so the interval is 10 to 14 whole seconds.
        spawnTime = Random.Range(10, 15);
    }

    // Update is called once per frame
    void Update()
    {
        if (boss.life > 0)
        {
            transform.position = Vector2.MoveTowards(transform.position, moveTo[goIndex].position, speed * Time.deltaTime);
            disMoveTo = Vector2.Distance(transform.position, moveTo[goIndex].position);

            // change blocks another advance until Change runs 1 s later, so one arrival moves the
            // index only once.
            if (disMoveTo < 0.2f && change == 0)
            {
                goIndex++;
                Invoke("Change", 1f);
                change = 1;
            }
            // The index wraps after 3, so only the first four waypoints are visited.
            if(goIndex >= 4)
            {
                goIndex = 0;
            }

            spawnPotionTime += 1 * Time.deltaTime;
            if(spawnPotionTime >= spawnTime)
            {
                Instantiate(potion, transform.position, transform.rotation);
                spawnTime = Random.Range(10, 15);
                sf[0].Play();
                spawnPotionTime = 0;
            }
        }
    }

    void Change()
    {
        change = 0;
    }
}
