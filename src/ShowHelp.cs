/*
 * Entering the trigger as the player freezes them and shows question; pressing E hides it and lets
 * the player move again.
 */
using UnityEngine;

public class ShowHelp : MonoBehaviour {

	public bool active;
	public GameObject question;
	Player player;
	
	void Start () {
	}

	void Update () {
		question.SetActive(active);

		if (active == true) {
			if (Input.GetKeyDown("e")) {
				active = false;
				if (player != null) {
					player.move = true;
				}
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Player") {
			player = other.GetComponent<Player>();
			player.move = false;
			active = true;
		}
	}
}
