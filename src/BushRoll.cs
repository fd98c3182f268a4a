/*
 * One script with two roles, chosen by spawn: a spawner that makes a rolling copy every 2.5
 * seconds at its own position and rotation, or a roller that moves along local x and fades out
 * once a leftward Ground raycast within 0.7 units hits.
 */
using UnityEngine;

public class BushRoll : MonoBehaviour
{

    public bool spawn;
    public GameObject rollSpawn;
    float spawnTime;

    float fade = 1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (spawn == true)
        {

                spawnTime += 1f * Time.deltaTime;

                if (spawnTime >= 2.5f)
                {
                    Instantiate(rollSpawn, transform.position, transform.rotation);
                    spawnTime = 0;
                }

        }

        else
        {

            // A hit removes the tag and the first two circle colliders, so the fading bush stops
            // counting for contact, then fades it and destroys it after 2 seconds.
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
                // rotation.z is the quaternion component, which is 0 with no rotation about z; any
                // rotation about z makes it nonzero and reverses the child's spin.
                if (transform.rotation.z == 0)
                {
                    transform.GetChild(0).Rotate(0, 0, 5);
                }
                else
                {
                    transform.GetChild(0).Rotate(0, 0, -5);
                }

                // The move is along local x, so a copy rotated about z travels in its rotated
                // direction.
                transform.Translate(-3 * Time.deltaTime, 0, 0);
            }

        }

    }
}
