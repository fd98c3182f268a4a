using UnityEngine;

public class FireBall : MonoBehaviour
{

    public float speedFall;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Moves along local y at speedFall per second and is removed about 10 seconds after
        // spawning.
        transform.Translate(0, speedFall * Time.deltaTime, 0);
        Destroy(gameObject, 10f);

    }


}
