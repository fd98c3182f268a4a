/*
 * Sets resolution, quality and frame rate at start, then routes between story scenes: a saved
 * HistoryID skips "Part 1" to the level selector, and reaching "Part 6" records the story as seen.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class History : MonoBehaviour {

	public int idSave;
	public GameObject loadScreen;

	void Start () {

		Screen.SetResolution(1920, 1080, true, Screen.currentResolution.refreshRate);

		QualitySettings.SetQualityLevel(5);

		Application.targetFrameRate = 60;
        // vSync is turned off only in Windows standalone builds, so the 60 frame target governs
        // there.
        if (Application.platform == RuntimePlatform.WindowsPlayer) { QualitySettings.vSyncCount = 0; } else { QualitySettings.vSyncCount = 1; }

		idSave = PlayerPrefs.GetInt("HistoryID");
	}

	void Update () {

		if (SceneManager.GetActiveScene().name == "Part 1" && idSave != 0) {
			loadScreen.SetActive(true);
			SceneManager.LoadScene("World 1 - Level Selector");
		}

		if (SceneManager.GetActiveScene().name == "Part 6") {
			PlayerPrefs.SetInt("HistoryID", 1);
			if (Input.GetKeyDown("e")) {
				Invoke("Game", 5f);
			}
		}
	}

	void Game () {
		SceneManager.LoadScene("World 1 - Level Selector");
	}
}
