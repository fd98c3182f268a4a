/*
 * Runs a helper that fetches potions during the fight and drops crystals after the boss is beaten,
 * driven each frame by the Boss3 fields life, wait and left. While the boss lives, each time
 * boss.wait turns true the helper flies to one of two spawn points, drops one potion, then drifts
 * back to where it started. Once life reaches zero it swings between two win points, dropping
 * crystals, then counts down and loads the level selector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Boss3WizardLight : MonoBehaviour
{
    public Boss3 boss;
    public GameObject potion;
    public GameObject[] spawnPotion;
    public GameObject[] winPoints;
    public AudioSource[] sounds;
    /// <summary>
    /// True while gliding back to rootPos after a potion drop. With spawn false, no new trip starts
    /// until boss.wait has gone false and true again.
    /// </summary>
    private bool backRoot;
    private bool winLeft;
    private bool spawnB;

    private float bonusTime;
    public GameObject cristals;
    private float bonuscount;
    private float timebonus;
    private float bonusTimeGet = 30;
    bool timeOfBonus = false;

    private bool spawn = true;

    private Vector3 rootPos;
    /// <summary>
    /// A 0/1 flag shared by the outbound and return sounds so each leg's sound starts only once. It
    /// is cleared on reaching a spawn point and again at rootPos.
    /// </summary>
    private float play;
    // Start is called before the first frame update
    void Start()
    {
        rootPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (boss.life > 0)
        {
            // boss.left picks the spawn point: true uses spawnPotion[0], false uses
            // spawnPotion[1].
            if (spawn == true && boss.wait == true && boss.left == true)
            {
                if (backRoot == false)
                {
                    if (play == 0)
                    {
                        sounds[0].Play();
                        play = 1;
                    }
                    // MoveTowards returns the target exactly once it lies within one step, so the
                    // equality check below does succeed on arrival.
                    transform.position = Vector3.MoveTowards(transform.position, spawnPotion[0].transform.position, 20 * Time.deltaTime);
                    if (transform.position == spawnPotion[0].transform.position)
                    {
                        Instantiate(potion, spawnPotion[0].transform.position, spawnPotion[0].transform.rotation);
                        sounds[1].Play();
                        spawn = false;
                        backRoot = true;
                        play = 0;
                    }
                }
            }

            if (spawn == true && boss.wait == true && boss.left == false)
            {
                if (backRoot == false)
                {
                    if (play == 0)
                    {
                        sounds[0].Play();
                        play = 1;
                    }
                    transform.position = Vector3.MoveTowards(transform.position, spawnPotion[1].transform.position, 20 * Time.deltaTime);
                    if (transform.position == spawnPotion[1].transform.position)
                    {
                        Instantiate(potion, spawnPotion[1].transform.position, spawnPotion[1].transform.rotation);
                        sounds[1].Play();
                        spawn = false;
                        backRoot = true;
                        play = 0;
                    }
                }
            }
            // Re-arms the next potion trip only after the boss leaves its waiting phase.
            if (boss.wait == false)
            {
                spawn = true;
            }

            if (backRoot == true)
            {
                if (play == 0)
                {
                    sounds[2].Play();
                    play = 1;
                }
                transform.position = Vector3.MoveTowards(transform.position,  rootPos, 5 * Time.deltaTime);
            }
            // Also true every frame while idle at the start point, which keeps play at 0 so the
            // next outbound sound can fire.
            if (transform.position == rootPos)
            {
                backRoot = false;
                play = 0;
            }
        }

        else
        {
            // Written on every frame after the boss's defeat, not just once.
            PlayerPrefs.SetInt("YellowCrystalBoss", 1);
            // Allows four arrivals. Because winLeft starts false, the first leg goes to
            // winPoints[1], then the legs alternate with [0]. After the fourth arrival the helper
            // stops moving and stops dropping crystals.
            if (bonuscount < 4)
            {
                if (winLeft == true)
                {

                    transform.position = Vector3.MoveTowards(transform.position, winPoints[0].transform.position, 8 * Time.deltaTime);

                    if (transform.position == winPoints[0].transform.position)
                    {
                        winLeft = false;
                        spawnB = true;
                        bonuscount += 1;
                    }
                }

                else
                {

                    transform.position = Vector3.MoveTowards(transform.position, winPoints[1].transform.position, 10 * Time.deltaTime);

                    if (transform.position == winPoints[1].transform.position)
                    {
                        winLeft = true;
                        spawnB = true;
                        timeOfBonus = true;
                        bonuscount += 1;
                    }
                }
                bonusTime += 1 * Time.deltaTime;
                // spawnB turns true only after the first arrival, so crystals start from then on,
                // one roughly every 0.2 s.
                if (bonusTime >= 0.2f && spawnB == true)
                {
                    Instantiate(cristals, transform.position, transform.rotation);
                    bonusTime = 0;
                }
            }

            if (timeOfBonus == true)
            {
                timebonus += 1 * Time.deltaTime;
                // Removes one from the 30-count per elapsed second, so the scene loads about 30 s
                // after the first arrival at winPoints[1].
                if (timebonus >= 1f && bonusTimeGet >0)
                {
                    bonusTimeGet -= 1;
                    timebonus = 0;
                }

                if (bonusTimeGet <= 0)
                {
                    SceneManager.LoadScene("World 4 - Level Selector");
                }
            }
        }
    }
}
