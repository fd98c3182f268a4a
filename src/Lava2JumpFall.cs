using UnityEngine;

public class Lava2JumpFall : MonoBehaviour {

    bool on;

    public float speed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Stays still until the player touches it, then moves along local y and is removed about
        // 10 seconds after that.
        if (on == true)
        {

            transform.Translate(0, speed * Time.deltaTime, 0);
            Destroy(gameObject, 10f);

        }
		
	}

    void OnTriggerEnter2D(Collider2D other)
    {

        if(other.tag == "Player")
        {
            on = true;
        }


    }
}
