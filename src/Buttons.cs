/*
 * Main-menu handlers that either resume saved progress or wipe all PlayerPrefs and start over;
 * Continue resumes only when the NewGame flag cached in Start is 1, and otherwise takes the same
 * reset path as NewGame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour
{

    public GameObject loadScreen;
    public int newGame;
    string lastLevel;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = true;

        newGame = PlayerPrefs.GetInt("NewGame");
        lastLevel = PlayerPrefs.GetString("LastLevelPlayed");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Continue() {

        if(newGame == 1) {

            // GetString returns an empty string when no level was saved, so the World 1 selector
            // is loaded instead.
            if (lastLevel != "") {
                SceneManager.LoadSceneAsync(lastLevel);
            }
            else {
                SceneManager.LoadSceneAsync("World 1 - Level Selector");
            }
            loadScreen.SetActive(true);
        }
        else {
            PlayerPrefs.DeleteAll();
            Invoke("NewGameNow", 1);
        }
        
    }

    public void NewGame() {
        PlayerPrefs.DeleteAll();
        Invoke("NewGameNow", 1);
    }


    /// <summary>
    /// Sets the flag again after DeleteAll, so a later Continue resumes rather than resetting.
    /// </summary>
    void NewGameNow() {
        PlayerPrefs.SetInt("NewGame", 1);
        SceneManager.LoadSceneAsync("Part 1");
        loadScreen.SetActive(true);
    }

    public void ExitGame() {
        Application.Quit();
    }

}
