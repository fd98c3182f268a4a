/*
 * Holds the run's total score, loaded from PlayerPrefs, and the level's own score, and writes the
 * score label each frame in the chosen language. idLevelScore is the scene name, which
 * LevelComplete uses as the key for the level's best score.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Score : MonoBehaviour
{
    public string idLevelScore;

    public int score;
    public int scoreLevel;

    public int maxScoreComplet;
    int starCheck, maxScoreThisLevelOk;

    public Text scoreText;

    SelectLanguage language;

    private void Start()
    {
        language = GameObject.FindGameObjectWithTag("Scripts").GetComponent<SelectLanguage>();

        idLevelScore = SceneManager.GetActiveScene().name;

        score = PlayerPrefs.GetInt("ScorePlayer");

        starCheck = PlayerPrefs.GetInt("PlayerPowerStar");

        maxScoreThisLevelOk = PlayerPrefs.GetInt(SceneManager.GetActiveScene().name + "StartPower");
    }

    private void Update()
    {
        if(language.language == 0)
        {
            scoreText.text = "Score " + score.ToString();
        }
        else if(language.language == 1)
        {
            scoreText.text = "Score " + score.ToString();
        }
        else if(language.language == 2)
        {
            scoreText.text = "Pontos " + score.ToString();
        }

        // Once maxScoreComplet reaches 9, a power star is added to the stored count; the per-scene
        // flag makes this happen only once per level.
        if (maxScoreThisLevelOk == 0 && maxScoreComplet >= 9)
        {
            starCheck += 1;

            PlayerPrefs.SetInt("PlayerPowerStar", starCheck);

            PlayerPrefs.SetInt(SceneManager.GetActiveScene().name + "StartPower", 1);

            maxScoreThisLevelOk = 1;
        }
    }
}
