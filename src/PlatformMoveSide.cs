using UnityEngine;

public class PlatformMoveSide : MonoBehaviour {

    public float speed;

	// Use this for initialization
	void Start () {

        // Removed 10 seconds after it starts.
        Destroy(gameObject, 10f);

	}
	
	// Update is called once per frame
	void Update () {

        // Moves along local x at speed per second, so the spawner's rotation sets the direction.
        transform.Translate(speed * Time.deltaTime, 0, 0);

	}

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Player")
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
