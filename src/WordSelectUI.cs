/*
 * Escape toggles a map panel, and the player can move only while it is hidden; LoadLevel loads the
 * named scene asynchronously.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class WordSelectUI : MonoBehaviour {

	public bool on;
	public GameObject mapUI;
	Player player;
	
	void Start () {
		Time.timeScale = 1;
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			on = !on;
		}

		// Both branches write player.move every frame, so other code's changes to it are
		// overwritten.
		if (on == true) {
			player.move = false;
			mapUI.SetActive(true);
		}
		else {
			player.move = true;
			mapUI.SetActive(false);
		}
	}

	public void LoadLevel(string leveload) {
		SceneManager.LoadSceneAsync(leveload);
	}
}
