/*
 * Sinks a platform 0.1 units while the player stands on it from above, and eases it back once they
 * leave above it.
 */
using UnityEngine;

public class PlatformAnimation : MonoBehaviour
{

    bool on;

    Vector3 posNormal;
    Vector3 posDown;

    // Use this for initialization
    void Start()
    {

        posNormal = transform.position;

        posDown = new Vector3(posNormal.x, posNormal.y - 0.1f, posNormal.z);

    }

    // Update is called once per frame
    void Update()
    {

        if (on == true)
        {
            // At 0.7 units per second the full 0.1 dip takes about 0.14 seconds.
            transform.position = Vector3.MoveTowards(transform.position, posDown, 0.7f * Time.deltaTime);
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, posNormal, 0.7f * Time.deltaTime);
        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {

        // Only a player whose position is above the platform counts, so touching it from below
        // does nothing.
        if (other.tag == "Player" && other.transform.position.y > transform.position.y)
        {
            on = true;
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {

        // Exit counts only while the player is above, so on stays true if they leave from below.
        if (other.tag == "Player" && other.transform.position.y > transform.position.y)
        {
            on = false;
        }

    }

}
