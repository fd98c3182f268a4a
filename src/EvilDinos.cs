/*
 * An enemy that walks along local x while live and switches its animator to state 1 once killed.
 * Trigger contacts turn it around, kill it (adding score and showing a floating "+100"), or kill
 * the player, depending on the other collider's tag and the player's starPower.
 */
using UnityEngine;

public class EvilDinos : MonoBehaviour
{
    public bool live = true;
    public float speed;

    public GameObject txtScore2D;

    Player player;
    Animator anim;
    SpriteRenderer sprite;
    Score score;

    // Use this for initialization
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        // Score is read from child index 1 of the object tagged "Scripts", so that order in the
        // hierarchy has to hold.
        score = GameObject.FindGameObjectWithTag("Scripts").transform.GetChild(1).GetComponent<Score>();
    }

    // Update is called once per frame
    void Update()
    {

        if (live == true)
        {
            transform.Translate(speed * Time.deltaTime, 0, 0);

            anim.SetInteger("anim",0);
        }

        else
        {
            anim.SetInteger("anim", 1);
        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {

        // It turns around only when speed is exactly -2 or 2; any other speed keeps its direction.
        if (other.tag == "Untagged" && speed == -2) {speed = 2; sprite.flipX = false;}
        else if (other.tag == "Untagged" && speed == 2) {speed = -2; sprite.flipX = true;}

        // && binds tighter than ||, so this reads as PlayerPower, or Player with starPower on.
        if (other.tag == "PlayerPower" || other.tag == "Player" && other.GetComponent<Player>().starPower )
        {
            // The text is set on the txtScore2D object itself before copying, so the new instance
            // is made with "+100".
            txtScore2D.GetComponent<TextScore2D>().txt.text = "+100";
            Instantiate(txtScore2D, transform.position, transform.rotation);

            live = false;
            score.score += 100;
            score.scoreLevel += 100;
            player.sounds[7].Play();
            // Freezing the body and disabling both capsule colliders stops further hits, and
            // disabling the script 0.5 seconds later stops Update with the death animation state
            // left set.
            GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            GetComponents<CapsuleCollider2D>()[0].enabled = false;
            GetComponents<CapsuleCollider2D>()[1].enabled = false;
            Invoke("EnableOff",0.5f);
        }

        // Touching the player without starPower plays sound 5 and sets the player's live flag to
        // false.
        if (other.tag == "Player" && other.GetComponent<Player>().starPower == false)
        {
            other.GetComponent<Player>().sounds[5].Play();
            other.GetComponent<Player>().live = false;
        }

    }

    void EnableOff ()
    {
        GetComponent<EvilDinos>().enabled = false;
    }
}
