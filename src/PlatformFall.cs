using UnityEngine;

public class PlatformFall : MonoBehaviour {

    bool fall;

    public float speedFall;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Once touched it never stops; speedFall's sign sets the direction along local y.
        if (fall == true)
        {
            transform.Translate(0, speedFall * Time.deltaTime, 0);
        }

	}

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Player")
        {
            fall = true;
        }

    }


}
