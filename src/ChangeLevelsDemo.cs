using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class ChangeLevelsDemo : MonoBehaviour {

	public string levelLoad, lastLevel;
    public GameObject winScreen;
    public Text playText;
	
	void Start () {
		Time.timeScale = 1;

		if (SceneManager.GetActiveScene().name != "Menu Demo") {
        	PlayerPrefs.SetString("DemoSaveLevel", SceneManager.GetActiveScene().name);
		}
		lastLevel = PlayerPrefs.GetString("DemoSaveLevel");
	}

	void Update () {

		if (PlayerPrefs.HasKey("DemoSaveLevel") == false && playText != null) {
			playText.text = "Play";
		}
		else if (playText != null) {
			playText.text = "Continue";
		}

		if (Input.GetKeyDown(KeyCode.Escape)) {
            SceneManager.LoadScene("Menu Demo");
        }
	}

	void OnTriggerEnter2D (Collider2D other) {
        if (other.tag == "Player") {
            
            if (SceneManager.GetActiveScene().name == "Demo World 4") {
                PlayerPrefs.DeleteKey("DemoSaveLevel");
            }

            winScreen.SetActive(true);
            other.GetComponent<Player>().move = false;
            Invoke("load", 1f);
        }
	}

	void load () {
        SceneManager.LoadScene(levelLoad);
	}

	public void StartGameDemo (string scene) {
		if (PlayerPrefs.HasKey("DemoSaveLevel")) {
            SceneManager.LoadScene(lastLevel);
            return;
        }
		SceneManager.LoadScene(scene);
	}

	public void ExitGame () {
#if UNITY_EDITOR
		UnityEditor.EditorApplication.isPlaying = false;
#else
		Application.Quit();
#endif
	}
}
