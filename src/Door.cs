/*
 * Teleports the player to DoorGo when Up is pressed inside the door's trigger, at most once every
 * 2 seconds. It freezes player movement and raises the camera speed to 200. Movement and a camera
 * speed of 5 come back once the camera's x matches the player's.
 */
using UnityEngine;

public class Door : MonoBehaviour {

    public bool openDoor;
    public Transform DoorGo;

    Transform player;
    Transform cameraP;

    float clickTime;
    float normalize;

	// Use this for initialization
	void Start () {

        player = GameObject.FindGameObjectWithTag("Player").transform;
        cameraP = GameObject.FindGameObjectWithTag("MainCamera").transform;


	}
	
	// Update is called once per frame
	void Update () {

        // clickTime starts at 0, so the door first works 2 seconds after it loads.
        clickTime += 1f * Time.deltaTime;

        if (openDoor == true && Input.GetKeyDown(KeyCode.UpArrow) && clickTime >= 2f)
        {
            player.GetComponent<Player>().move = false;
            // The player's own z is kept, and only x and y come from DoorGo.
            player.transform.position = new Vector3(DoorGo.position.x, DoorGo.position.y, player.position.z);
            cameraP.GetComponent<CameraPlayer>().speed = 200f;
            normalize = 1f;
            clickTime = 0;
        }

        // normalize marks a pending restore; it runs only on a frame where the two x values are
        // exactly equal.
        if (normalize == 1 && player.position.x == cameraP.position.x)
        {
            player.GetComponent<Player>().move = true;
            cameraP.GetComponent<CameraPlayer>().speed = 5f;
            normalize = 0;
        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if(other.tag == "Player")
        {
            openDoor = true;
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {

        if (other.tag == "Player")
        {
            openDoor = false;
        }

    }
}
