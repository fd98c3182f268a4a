/*
 * Handles one level entry on a level-selector map. Start loads its completion flag and best score
 * from PlayerPrefs. Update shows a localized score label, locks or unlocks the entry by scene name
 * and crystal flags, and loads levelLoad when the player is in the trigger and presses E. The
 * first time the best score reaches scoreMax, it lights a sprite and increments a counter on the
 * shared Score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelPlay : MonoBehaviour
{

    public bool crystal;
    public bool firstLevel;
    public bool on;
    public bool complet;
    public string levelLoad, idLevelScore;
    public int scoreLevel;
    public int bestScore;
    public int scoreMax;
    public TextMesh text;
    public TextMesh btnText;
    public GameObject btn;
    public GameObject screenLoad;

    /// <summary>
    /// The preceding entry; its complet field gates both the E key load and the blocked label for
    /// non-first entries.
    /// </summary>
    public LevelPlay lastPlayed;

    /// <summary>
    /// Read from levelLoad + "LevelComplet"; only 1 sets complet, and any other value leaves the
    /// Inspector setting as is.
    /// </summary>
    int levelcomplet;
    

    public CheckCrystalCollect checkCrystal;
    SelectLanguage language;

    Score score;

    /// <summary>
    /// Guards that maxScoreComplet on the shared Score is incremented at most once per entry, not
    /// every frame.
    /// </summary>
    int passScore;

    public SpriteRenderer scoreMaxSprite;


    // Start is called before the first frame update
    void Start()
    {
        language = GameObject.FindGameObjectWithTag("Scripts").GetComponent<SelectLanguage>();
        score = GameObject.FindGameObjectWithTag("Scripts").transform.GetChild(0).GetComponent<Score>();

        // The child order is fixed: child 2 holds the button label and child 4 holds the max-score
        // sprite.
        btnText = transform.GetChild(2).GetComponent<TextMesh>();


        // Entries with scoreMax 0 get no max-score sprite, and the lighting step in Update is
        // skipped for them.
        if (scoreMax != 0) {
            scoreMaxSprite = transform.GetChild(4).GetComponent<SpriteRenderer>();
        }

        levelcomplet = PlayerPrefs.GetInt(levelLoad + "LevelComplet");

        if (levelcomplet == 1) {
            complet = true;
        }

        scoreLevel = PlayerPrefs.GetInt(idLevelScore);

        if (scoreLevel > bestScore) {
            bestScore = scoreLevel;
        }

    }

    // Update is called once per frame
    void Update()
    {

        if (crystal) {
            if (language.language == 0) {
                text.text = "Best Score: \n" + bestScore.ToString() + "/" + scoreMax.ToString();
            }
            else if(language.language == 1) {
                text.text = "meilleur score: \n" + bestScore.ToString() + "/" + scoreMax.ToString();
            }
            else if(language.language == 2) {
                text.text = "melhor pontuação: \n" + bestScore.ToString() + "/" + scoreMax.ToString();
            }
        }

        // on is true only while the player is inside this entry's trigger, so E only works at this
        // entry.
        if (crystal && on && Input.GetKeyDown("e")) {

            if(firstLevel == true) {
                screenLoad.SetActive(true);
                SceneManager.LoadSceneAsync(levelLoad);
            }
            else if(lastPlayed.complet == true) {
                screenLoad.SetActive(true);
                SceneManager.LoadSceneAsync(levelLoad);
            }
        }

        //MUNDO 1
        if(SceneManager.GetActiveScene().name == "World 1 - Level Selector") {
            // World 1 entries are always unlocked; the other worlds depend on a boss crystal flag
            // read through checkCrystal.
            crystal = true;
        }

        //MUNDO 2
        if (SceneManager.GetActiveScene().name == "World 2 - Level Selector" && checkCrystal.green == 1) {
            crystal = true;
        }
        else if (SceneManager.GetActiveScene().name == "World 2 - Level Selector" && checkCrystal.green != 1) {
            // While locked, the label shows the needed crystal instead of the score, and E does
            // nothing because crystal is false.
            crystal = false;
            text.text = "Green : Crystal";
        }

        //MUNDO 3
        if (SceneManager.GetActiveScene().name == "World 3 - Level Selector" && checkCrystal.red == 1) {
            crystal = true;
        }
        else if (SceneManager.GetActiveScene().name == "World 3 - Level Selector" && checkCrystal.red != 1) {
            crystal = false;
            text.text = "Red : Crystal";
        }

        //MUNDO 4
        if (SceneManager.GetActiveScene().name == "World 4 - Level Selector" && checkCrystal.yellow == 1) {
            crystal = true;
        }
        else if (SceneManager.GetActiveScene().name == "World 4 - Level Selector" && checkCrystal.yellow != 1) {
            crystal = false;
            text.text = "Yellow : Crystal";
        }


        // For example, bestScore 10 with scoreMax 10 turns the sprite opaque white and counts
        // once.
        if(scoreMax != 0 && bestScore >= scoreMax) {
            scoreMaxSprite.color = new Color(1, 1, 1, 1);
            if (passScore == 0) {
                score.maxScoreComplet++;
                passScore = 1;
            }
            
        }

    }

    private void OnTriggerEnter2D(Collider2D other) {

        if(other.tag == "Player") {
            on = true;
            btn.SetActive(true);


            // Non-first entries show a blocked label until the previous level is complete, and the
            // button is shown either way.
            if (!firstLevel) {

                if (!lastPlayed.complet) {

                    if (language.language == 0) {
                        btnText.text = "blocked";
                    }
                    else if (language.language == 1) {
                        btnText.text = "bloqué";
                    }
                    else if (language.language == 2) {
                        btnText.text = "bloqueado";
                    }


                }
                else if (!firstLevel) {

                    if (language.language == 0) {
                        btnText.text = "[E] Play";
                    }
                    else if (language.language == 1) {
                        btnText.text = "[E] Joue";
                    }
                    else if (language.language == 2) {
                        btnText.text = "[E] Jogar";
                    }

                }

            }

            if (firstLevel) {

                if (language.language == 0) {
                    btnText.text = "[E] Play";
                }
                else if (language.language == 1) {
                    btnText.text = "[E] Joue";
                }
                else if (language.language == 2) {
                    btnText.text = "[E] Jogar";
                }

            }


        }

    }

    private void OnTriggerExit2D(Collider2D other) {

        if (other.tag == "Player") {
            on = false;
            btn.SetActive(false);
        }

    }


}
