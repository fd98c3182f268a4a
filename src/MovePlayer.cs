using UnityEngine;

public class MovePlayer : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Player")
        {
            // Parents the player so it moves with this object. Exit sets the parent to null,
            // whatever parent was set before.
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
