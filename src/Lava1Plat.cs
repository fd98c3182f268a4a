using UnityEngine;

public class Lava1Plat : MonoBehaviour {

    public float speed;

	// Use this for initialization
	void Start () {

        // Depth is forced to 2 whatever z the spawner used.
        transform.position = new Vector3(transform.position.x, transform.position.y, 2);

    }
	
	// Update is called once per frame
	void Update () {

        // Moves along local y at speed per second and is removed about 10 seconds after spawning.
        transform.Translate(0, speed * Time.deltaTime, 0);
        Destroy(gameObject, 10f);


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

}
