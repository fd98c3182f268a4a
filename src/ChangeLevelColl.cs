/*
 * When the player enters this trigger, either stores save's coordinates in PlayerPrefs under keys
 * tied to the current scene, or loads levelLoad.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class ChangeLevelColl : MonoBehaviour {

	public bool savePos;
	public string levelLoad;
	public SavePositionInLevelChoose save;
	
	void Start () {
	}

	void Update () {
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Player") {
			if (savePos) {
				// The keys end with the scene name, so each scene keeps its own saved position.
				PlayerPrefs.SetFloat("xPositionPlayer" + SceneManager.GetActiveScene().name, save.x);
				PlayerPrefs.SetFloat("yPositionPlayer" + SceneManager.GetActiveScene().name, save.y);
				PlayerPrefs.SetFloat("zPositionPlayer" + SceneManager.GetActiveScene().name, save.z);
			}
			else {
				SceneManager.LoadScene(levelLoad);
			}
		}
	}
}
