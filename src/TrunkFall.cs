/*
 * Moves a trunk up or down along local y at speedFall and destroys it once its world y reaches 15
 * or drops to -10.
 */
using UnityEngine;

public class TrunkFall : MonoBehaviour
{

    public bool up;
    public float speedFall;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if ( up)
        {
            transform.Translate(0, speedFall * Time.deltaTime, 0);
        }

        else
        {
            transform.Translate(0, -speedFall * Time.deltaTime, 0);
        }

        // The bounds use world y, while the move is along local y.
        if (transform.position.y >= 15)
        {

            Destroy(gameObject);
        }

        if (transform.position.y <= -10)
        {

            Destroy(gameObject);
        }

    }


}
