/*
 * Runs a platform that starts moving along its local x once the player touches it and carries the
 * player while they are inside. After ground is found within 5 units to its right, the platform
 * sinks and is removed within two seconds.
 */
using UnityEngine;

public class PlatformSurf : MonoBehaviour
{
    public bool on;
    public bool off;

    public float speed;

    private void Start()
    {

    }

    private void Update()
    {
        if (on)
        {
            transform.Translate(speed * Time.deltaTime, 0, 0);
        }

        if(Physics2D.Raycast(transform.position, Vector2.right, 5, 1 << LayerMask.NameToLayer("Ground")))
        {
            off = true;
        }

        if (off)
        {
            transform.Translate(speed / 2 * Time.deltaTime, -0.7f * Time.deltaTime, 0);

            Destroy(gameObject, 2);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            on = true;

            // Parenting makes the player follow the platform's movement until they leave.
            other.transform.parent = transform;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            other.transform.parent = null;
        }
    }
}
