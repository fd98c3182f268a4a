/*
 * Moves the object between its start position and height maxY at its own x, switching direction
 * every timeUp seconds.
 */
using UnityEngine;

public class LavaUp : MonoBehaviour {

    bool up;

    public float speed;
    public float maxY;
    public float timeUp;

    Vector2 posRoot;
    float upTime;

	// Use this for initialization
	void Start () {

        posRoot = transform.position;

	}
	
	// Update is called once per frame
	void Update () {

        if (up == true)
        {
            // MoveTowards stops at the target, so the object waits at maxY for the rest of the
            // phase.
            transform.position = Vector2.MoveTowards(transform.position, new Vector2 (transform.position.x,maxY), speed * Time.deltaTime);
        }
        else
        {

            transform.position = Vector2.MoveTowards(transform.position, posRoot, speed * Time.deltaTime);

        }

        upTime += 1 * Time.deltaTime;

        // up starts false, so the first timeUp seconds are spent at or moving toward the start
        // position.
        if(upTime >= timeUp)
        {
            up = !up;
            upTime = 0;
        }

        }
}
