using UnityEngine;

public class CameraPlayer : MonoBehaviour
{
    /// <summary>
    /// Units per second; Door raises it to 200 after a door so the camera catches up, then sets it
    /// back to 5.
    /// </summary>
    public float speed = 5;

    Transform player;

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    private void Update()
    {
        // Only x follows the player; MoveTowards lands exactly on it, which Door waits for.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(player.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
    }
}
