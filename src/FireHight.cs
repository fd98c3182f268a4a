/*
 * Switches between the fire and fireHight objects every `up` seconds, keeping exactly one of them
 * active.
 */
using UnityEngine;

public class FireHight : MonoBehaviour {

    public GameObject fire;
    public GameObject fireHight;
    bool hightFire;
    public float upTime;
    public float up;

	// Use this for initialization
	void Start () {

        // The inspector value is replaced by a random interval between 2 and 4.5 seconds, fixed
        // for the object's lifetime.
        up = Random.Range(2f, 4.5f);

	}
	
	// Update is called once per frame
	void Update () {

        upTime += 1f * Time.deltaTime;

        if (upTime >= up)
        {

            hightFire = !hightFire;
            upTime = 0;
        }


        if (hightFire) {

            fire.SetActive(false);
            fireHight.SetActive(true);
        }
        else {

            fire.SetActive(true);
            fireHight.SetActive(false);
        }
        

    }
}
