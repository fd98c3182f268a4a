using UnityEngine;

/// <summary>
/// The platform that SpawnPtfMoveSide spawns: it slides along its local x and, as a MovePlayer,
/// carries the player while it is on.
/// </summary>
public class PlatformMoveSide : MovePlayer {

    public float speed;

	// Use this for initialization
	void Start () {

        // Removed 10 seconds after it starts.
        Invoke("Off", 10f);

	}
	
	// Update is called once per frame
	void Update () {

        // Moves along local x at speed per second, so the spawner's rotation sets the direction.
        transform.Translate(speed * Time.deltaTime, 0, 0);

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
