using UnityEngine;

public class Lava1Plat : MonoBehaviour {

    public float speed;

	// Use this for initialization
	void Start () {

        // Depth is forced to 2 whatever z the spawner used.
        transform.position = new Vector3(transform.position.x, transform.position.y, 2);

        // Removed 10 seconds after spawning.
        Invoke("Off", 10f);

    }
	
	// Update is called once per frame
	void Update () {

        // Moves along local y at speed per second.
        transform.Translate(0, speed * Time.deltaTime, 0);


    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if(other.tag == "Player")
        {
            // Parenting makes the player ride the platform; exit clears the parent entirely.
            other.transform.parent = transform;
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {

        if (other.tag == "Player")
        {
            other.transform.parent = null;
        }

    }

    void Off()
    {
        // A player still riding it is let go first, so it is not removed with the platform.
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        if (player.parent == transform)
        {
            player.parent = null;
        }
        Destroy(gameObject);
    }

}
