/*
 * Moves the bridge along its local y axis once the player touches it, then sends it back toward
 * its start position after it reaches the height of pointFall.
 */
using UnityEngine;

public class BridgeFall : MonoBehaviour
{
    bool on;
    public float speedFall;
    public Transform pointFall;
    Vector3 posRoot;

    private void Start()
    {
        posRoot = transform.position;
    }

    private void Update()
    {
        if (on)
        {
            transform.Translate(0, speedFall * Time.deltaTime, 0);
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, posRoot, 0.5f * Time.deltaTime);
        }

        // At or below pointFall's height the motion stops and the bridge drifts back at 0.5 units
        // per second.
        if (transform.position.y <= pointFall.position.y)
        {
            on = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            on = true;
        }
    }
}
