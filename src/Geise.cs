/*
 * While the player is inside the trigger, it turns off the player's gravity and pushes them upward
 * each frame.
 */
using UnityEngine;

public class Geise : MonoBehaviour {

    Transform player;
    public bool on;

	// Use this for initialization
	void Start () {

        player = GameObject.FindGameObjectWithTag("Player").transform;

	}
	
	// Update is called once per frame
	void Update () {

        if (on == true)
        {
            // Force mode applied in Update, once per frame, so the total push follows the frame
            // rate.
            player.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 2, ForceMode2D.Force);
        }

    }

    void OnTriggerEnter2D (Collider2D other)
    {

        if (other.tag == "Player")
        {
            on = true;
            player.GetComponent<Rigidbody2D>().gravityScale = 0;
        }


    }

    void OnTriggerExit2D(Collider2D other)
    {

        if (other.tag == "Player")
        {
            on = false;
            // Leaving sets gravityScale to 0.2, whatever it was before entering.
            player.GetComponent<Rigidbody2D>().gravityScale = 0.2f;

        }

    }
}
