/*
 * Steps through a chain of story panels with E while the player is frozen; the last panel hides
 * next, frees the player and stores HistoryID as 1.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class HistoryPanelBtn : MonoBehaviour {

	public bool last;
	public GameObject next;
	public Player player;
	
	void Start () {
		player.move = false;
	}

	void Update () {
		if (Input.GetKeyDown("e")) {

			if (last == false) {
				next.SetActive(true);
				gameObject.SetActive(false);
			}
			else {
				player.move = true;
				next.SetActive(false);
				PlayerPrefs.SetInt("HistoryID", 1);
			}
		}
	}
}
