/*
 * Ends a level when the player enters this trigger. It tells TimeGameplay to save the best time,
 * stops the music, and stores completion, total score and the level's best score in PlayerPrefs.
 * It then shows the complete screen with a translated score line and stops the player. Two seconds
 * later it loads the level selector of the scene's world, chosen by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelComplete : MonoBehaviour
{
    public GameObject screenComplete, screenPlayer;
    
    public Text scoreTxt;
    public Score score;

    Transform music;
    TimeGameplay gameTime;
    SelectLanguage language;

    private void Start()
    {
        music = GameObject.FindGameObjectWithTag("MainCamera").transform.GetChild(3).GetChild(1).GetChild(0).transform;
        gameTime = GameObject.FindGameObjectWithTag("Scripts").transform.GetChild(0).GetComponent<TimeGameplay>();
    }

    private void Update()
    {
        // The language reference is fetched every frame, so it is set once Update has run before
        // the trigger fires.
        language = GameObject.FindGameObjectWithTag("Scripts").GetComponent<SelectLanguage>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // This script stores no times itself; the flag makes TimeGameplay's Update compare and
            // write them.
            gameTime.saveBestTime = true;

            music.gameObject.SetActive(false);

            PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "LevelComplet", 1);

            PlayerPrefs.SetInt("ScorePlayer", score.score);

            // The level's score is kept only when it beats the one saved before.
            if (score.scoreLevel > PlayerPrefs.GetInt(score.idLevelScore))
            {
                PlayerPrefs.SetInt(score.idLevelScore, score.scoreLevel);
            }

            // Languages 0, 1 and 2 pick the English, French and Portuguese label; any other value
            // leaves the text unchanged.
            if(language.language == 0)
            {
                scoreTxt.text = "score " + score.score.ToString();
            }
            else if(language.language == 1)
            {
                scoreTxt.text = "Les scores " + score.score.ToString();
            }
            else if(language.language == 2)
            {
                scoreTxt.text = "Pontos " + score.score.ToString();
            }

            other.GetComponent<Player>().move = false;

            other.GetComponent<Player>().sounds[6].Play();

            screenComplete.SetActive(true);
            screenPlayer.SetActive(false);

            Invoke("LoadLevel", 2);
        }
    }

    void LoadLevel()
    {
        // Build index ranges 7–20, 21–34, 35–48 and 49–59 map to worlds 1 to 4; an index outside
        // them loads nothing.
        if (SceneManager.GetActiveScene().buildIndex >= 7 && SceneManager.GetActiveScene().buildIndex <= 20)
        {
            SceneManager.LoadSceneAsync("World 1 - Level Selector");
        }

        if (SceneManager.GetActiveScene().buildIndex >= 21 && SceneManager.GetActiveScene().buildIndex <= 34)
        {
            SceneManager.LoadSceneAsync("World 2 - Level Selector");
        }

        if (SceneManager.GetActiveScene().buildIndex >= 35 && SceneManager.GetActiveScene().buildIndex <= 48)
        {
            SceneManager.LoadSceneAsync("World 3 - Level Selector");
        }

        if(SceneManager.GetActiveScene().buildIndex >= 49 && SceneManager.GetActiveScene().buildIndex <= 59)
        {
            SceneManager.LoadSceneAsync("World 4 - Level Selector");
        }
    }
}
