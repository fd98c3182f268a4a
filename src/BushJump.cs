/*
 * Rolls a bush along its local x while spinning its first child, and adds an upward impulse every
 * 3 seconds. When a short leftward raycast meets Ground, it drops its tag, disables its first two
 * CircleCollider2D components, fades the child sprite and is destroyed after 2 seconds.
 */
using UnityEngine;

public class BushJump : MonoBehaviour
{

    public float speed;
    public float jumpForce;
    float jumpTime;

    float fade = 1;
    Rigidbody2D rb;
    Transform roll;

    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        roll = transform.GetChild(0);
    }

    // Update is called once per frame
    void Update()
    {

        jumpTime += 1f * Time.deltaTime;

        // jumpTime is reset after each impulse, so jumps come about 3 seconds apart.
        if (jumpTime >= 3)
        {
            rb.AddForce(Vector2.up * jumpForce, ForceMode2D.Impulse);
            jumpTime = 0;
        }

        if (Physics2D.Raycast(transform.position, Vector2.left, 0.7f, 1 << LayerMask.NameToLayer("Ground")))
        {
            tag = "Untagged";
            GetComponents<CircleCollider2D>()[0].enabled = false;
            GetComponents<CircleCollider2D>()[1].enabled = false;
            fade -= 1f * Time.deltaTime;
            transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, fade);
            Destroy(gameObject, 2f);
        }

        else
        {
            transform.Translate(speed * Time.deltaTime, 0, 0);
            // The spin is 5 degrees per frame, so its visual speed follows the frame rate.
            roll.transform.Rotate(0, 0, 5);
        }

    }
}
