/*
 * Like the upward geyser, but it pushes the player down by `force` each frame while they are
 * inside the trigger, with gravity off.
 */
using UnityEngine;

public class GeiseDown : MonoBehaviour {
    public float force;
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
            // Applied once per frame in Force mode, so the total push depends on the frame rate.
            player.GetComponent<Rigidbody2D>().AddForce(Vector2.down * force, ForceMode2D.Force);
        }

    }

    void OnTriggerEnter2D(Collider2D other)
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
            // Exiting sets gravityScale to 0.2, not to the value it had before.
            player.GetComponent<Rigidbody2D>().gravityScale = 0.2f;

        }

    }
}
