/*
 * Spawns a pair of trunks as children of this object every spawnTime seconds.
 */
using UnityEngine;

public class GeiseTrunk : MonoBehaviour {

    public float spawnTime;
    float spawnInTime;

    public GameObject[] trunks;
    public Transform[] spawn;

	// Use this for initialization
	void Start () {

        // Integer Random.Range excludes the maximum, so the interval is 3 or 4 seconds.
        spawnTime = Random.Range(3,5);
		
	}
	
	// Update is called once per frame
	void Update () {

        spawnInTime += 1f * Time.deltaTime;

        if(spawnInTime >= spawnTime)
        {
            // trunks[i] pairs with spawn[i], so both arrays need at least two entries.
            Instantiate(trunks[0], spawn[0].position, spawn[0].rotation,transform);
            Instantiate(trunks[1], spawn[1].position, spawn[1].rotation, transform);
            spawnInTime = 0;
        }

	}
}
