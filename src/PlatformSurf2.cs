/*
 * Runs a surf platform that takes over the player. A touch parents the player to the surf child
 * and centres them on it; the platform then moves along x while the player's own movement is off.
 * Up arrow lifts the surf toward posJump, and soon after it arrives it returns toward posNormal.
 * Ground within 2 units ends the ride; leaving afterwards unparents the player and disables the
 * script.
 */
using UnityEngine;

public class PlatformSurf2 : MonoBehaviour
{
    public bool on;
    public float speed;
    public float speedJump;
    public Transform surf;
    public int jump;
    public Transform posNormal, posJump;

    Player player;

    private void Start()
    {

    }

    private void Update()
    {
        if (on)
        {
            player.move = false;

            transform.Translate(speed * Time.deltaTime, 0, 0);

            if (jump == 0)
            {
                surf.transform.position = Vector3.MoveTowards(surf.transform.position, posNormal.position, speedJump * Time.deltaTime);
            }
            else
            {
                surf.transform.position = Vector3.MoveTowards(surf.transform.position, posJump.position, speedJump * Time.deltaTime);
            }

            // A jump can only start when the surf sits exactly at posNormal, so it cannot be
            // retriggered mid-air.
            if (Input.GetKeyDown(KeyCode.UpArrow) && surf.position == posNormal.position)
            {
                player.sounds[0].Play();
                jump = 1;
            }

            if (surf.position == posJump.position)
            {
                Invoke("Fall", 0.05f);
            }  
        }

        // player is set once the platform is first touched.
        if (player != null && Physics2D.Raycast(transform.position, Vector2.right, 2, 1 << LayerMask.NameToLayer("Ground")))
        {
            on = false;
            player.move = true;

            surf.transform.position = posNormal.position;
        }
    }

    void Fall()
    {
        jump = 0;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // The enabled check keeps a finished platform from catching the player again.
        if (other.tag == "Player" && GetComponent<PlatformSurf2>().enabled)
        {
            player = other.GetComponent<Player>();

            other.transform.parent = surf.transform;

            other.transform.position = new Vector3(surf.position.x, other.transform.position.y,
            other.transform.position.z);

            on = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player" && !on)
        {
            surf.transform.position = posNormal.position;

            other.transform.parent = null;

            GetComponent<PlatformSurf2>().enabled = false;
        }
    }
}
