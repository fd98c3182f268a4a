/*
 * Runs the level clock, the pause toggle and best-time saving. Time counts only while the player
 * can move and the game is not paused: ms gathers frame time, each full second adds to s, and s
 * rolls over into m at 60. Escape or Space toggles pause, which sets timeScale to 0 and creates
 * the PauseScreen prefab under the Canvas. Once LevelComplete sets saveBestTime, m and s are
 * compared with the stored best every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TimeGameplay : MonoBehaviour
{
    public bool saveBestTime;
    float ms, getBestM, getBestS;
    public float m, s, pauseTxtTime;

    public Text timeText;

    bool active, pause, spawnScreen;
    Player player;
    SelectLanguage language;
    GameObject canva, pauseScreen, screenInGame;

    private void Start()
    {
        canva = GameObject.Find("Canvas").gameObject;

        getBestM = PlayerPrefs.GetFloat(SceneManager.GetActiveScene().name + "BestTimeMinutes");
        getBestS = PlayerPrefs.GetFloat(SceneManager.GetActiveScene().name + "BestTimeSegunds");

        language = GameObject.FindGameObjectWithTag("Scripts").GetComponent<SelectLanguage>();

        active = true;

        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
    }

    private void Update()
    {
        pauseScreen = Resources.Load<GameObject>("PauseScreen");

        // A stored 0:0 means no best time yet. For example, with 2:30 stored, a time of 2:15 takes
        // the second branch and is written, while 3:05 writes nothing.
        if(saveBestTime && m < getBestM)
        {
            PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name + "BestTimeMinutes", m);
            PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name + "BestTimeSegunds", s);
        }
        else if(saveBestTime && m == getBestM && getBestS > s)
        {
            PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name + "BestTimeMinutes", m);
            PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name + "BestTimeSegunds", s);
        }
        else if (saveBestTime && getBestM == 0 && getBestS == 0)
        {
            PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name + "BestTimeMinutes", m);
            PlayerPrefs.SetFloat(SceneManager.GetActiveScene().name + "BestTimeSegunds", s);
        }

        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Space))
        {
            pause = !pause;
        }

        if (pause)
        {
            Time.timeScale = 0;

            if(pauseScreen != null)
            {
                // The prefab is created once per pause; on later paused frames the instance is
                // found by tag so that unpausing can destroy it.
                if (!spawnScreen)
                {
                    Instantiate(pauseScreen, canva.transform.position, canva.transform.rotation, canva.transform);

                    spawnScreen = true;
                }
                else
                {
                    screenInGame = GameObject.FindGameObjectWithTag("PuaseScreen").gameObject;
                }
            }
        }
        else
        {
            spawnScreen = false;

            if(screenInGame != null)
            {
                Destroy(screenInGame);
            }

            Time.timeScale = 1;
        }

        if (active && player.move && !pause)
        {
            timeText.color = Color.white;

            if(language.language == 0)
            {
                timeText.text = "Time " + m.ToString() + ":" + s.ToString();
            }
            else if(language.language == 1)
            {
                timeText.text = "Temps " + m.ToString() + ":" + s.ToString();
            }
            else if(language.language == 2)
            {
                timeText.text = "Tempo " + m.ToString() + ":" + s.ToString();
            }

            ms += 1 * Time.deltaTime;

            // Subtracting 1 instead of zeroing keeps the fraction, so 0.98 + 0.05 leaves 0.03
            // toward the next second.
            if (ms >= 1)
            {
                s += 1;

                ms -= 1;
            }

            if (s >= 60)
            {
                m += 1;

                s = 0;
            }
        }

        // A negative minute count stops the clock, shows a red 0:00 and sets the player's live
        // flag to false.
        if (m < 0)
        {
            active = false;

            timeText.text = "Time 0:00";

            timeText.color = Color.red;

            player.live = false;
        }
    }
}
