/*
 * Runs a wave that starts five seconds after the player enters its trigger. It appears 10 units
 * behind the player, fades in, and moves along x tagged as Enemy until its x passes maxX, then
 * fades out.
 */
using UnityEngine;

public class WaveBig : MonoBehaviour
{
    public bool on;
    public float speed;
    public float maxX;

    float opacity;
    float opOn;
    SpriteRenderer sprite;
    Transform player;

    private void Start()
    {
        sprite = GetComponent<SpriteRenderer>();

        sprite.color = new Color(1, 1, 1, 0);

        sprite.enabled = false;
    }

    private void Update()
    {
        if (on)
        {
            if (transform.position.x <= maxX)
            {
                transform.tag = "Enemy";

                transform.Translate(speed * Time.deltaTime, 0, 0);

                // More than 8 units behind the player the wave moves at 3, otherwise at 2.5, so it
                // keeps close.
                if (transform.position.x < player.position.x - 8)
                {
                    speed = 3;
                }
                else
                {
                    speed = 2.5f;
                }
            }
            else
            {
                // Past maxX the wave stops advancing and fading in, and its alpha is lowered.
                opOn = 0;

                if (opacity > 0)
                {
                    opacity -= 1 * Time.deltaTime;
                }

                sprite.color = new Color(1, 1, 1, opacity);
            }

            // opOn is 1 from OnWave until maxX is passed, and while it is, alpha rises by 1 per
            // second.
            if (opOn == 1)
            {
                if (opacity < 1)
                {
                    opacity += 1 * Time.deltaTime;
                }

                sprite.color = new Color(1, 1, 1, opacity);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // Each entry schedules another OnWave; player is stored now so the delayed call can
            // read its position.
            Invoke("OnWave", 5);

            player = other.transform;
        }
    }

    void OnWave()
    {
        on = true;

        sprite.enabled = true;

        transform.position = new Vector2(player.position.x - 10, transform.position.y);

        opOn = 1;
    }
}
