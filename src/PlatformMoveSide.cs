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
        Destroy(gameObject, 10f);

	}
	
	// Update is called once per frame
	void Update () {

        // Moves along local x at speed per second, so the spawner's rotation sets the direction.
        transform.Translate(speed * Time.deltaTime, 0, 0);

	}

}
