/*
 * After the player leaves the trigger, the platform sinks along its local y axis at one unit per
 * second and never stops.
 */
using UnityEngine;

public class TreeCutPlatform : MonoBehaviour
{
    bool on;
    private void Start()
    {

    }

    private void Update()
    {
        if (on)
        {
            transform.Translate(0, -1 * Time.deltaTime, 0);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            on = true;
        }
    }
}
