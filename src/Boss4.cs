/*
 * Runs a boss that keeps spawning trunk objects as its children from four spawn points while its
 * life is above zero, and mirrors life in a slider. Spawning starts with one trunk at each point,
 * then the first two points refire on a shorter timer than the last two. At zero life it switches
 * to the win panel, crystals, "lose" animation and win music.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss4 : MonoBehaviour
{
    public float life;
    public GameObject trunk;
    public GameObject crystalsWin;
    public GameObject musicBattle;
    public GameObject musicWin;
    public Transform[] spawn;
    public AudioSource[] sf;
    public Slider lifeSlider;
    public GameObject winPanel;


    private float spawnTimeLeft;
    private float spawnTimeRight;
    // Start is called before the first frame update
    void Start()
    {
        Instantiate(trunk, spawn[0].position, spawn[0].rotation, transform);
        Instantiate(trunk, spawn[1].position, spawn[1].rotation, transform);
        Instantiate(trunk, spawn[2].position, spawn[2].rotation, transform);
        Instantiate(trunk, spawn[3].position, spawn[3].rotation, transform);
    }

    // Update is called once per frame
    void Update()
    {
        lifeSlider.value = life;
        if (life > 0)
        {

            spawnTimeLeft += 1 * Time.deltaTime;
            // The timer resets to zero rather than subtracting, so any overshoot is dropped.
            // Points 0 and 1 fire about every 2 s; points 2 and 3 fire about every 4 s.
            if (spawnTimeLeft >= 2)
            {
                Instantiate(trunk, spawn[0].position, spawn[0].rotation, transform);
                Instantiate(trunk, spawn[1].position, spawn[1].rotation, transform);
                spawnTimeLeft = 0;
            }
            spawnTimeRight += 1 * Time.deltaTime;
            if (spawnTimeRight >= 4)
            {
                Instantiate(trunk, spawn[2].position, spawn[2].rotation, transform);
                Instantiate(trunk, spawn[3].position, spawn[3].rotation, transform);
                spawnTimeRight = 0;
            }
        }
        else
        {
            // Runs on every frame once life is zero or below.
            winPanel.SetActive(true);
            crystalsWin.SetActive(true);
            GetComponent<Animator>().Play("lose");
            musicBattle.SetActive(false);
            musicWin.SetActive(true);
        }

    }
}
