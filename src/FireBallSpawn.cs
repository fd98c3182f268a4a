using UnityEngine;

public class FireBallSpawn : MonoBehaviour {

    public float spawnTime;
    public GameObject FireBall;
    float spTime;

    // Use this for initialization
    void Start () {

        // Offsets each spawner's interval so they drift apart. For example, 2 becomes between 1.5
        // and 4 seconds.
        spawnTime = Random.Range(spawnTime -0.5f, spawnTime +2f);
		
	}
	
	// Update is called once per frame
	void Update () {

        spTime += 1 * Time.deltaTime;

		if(spTime >= spawnTime)
        {
            Instantiate(FireBall, transform.position, transform.rotation);
            spTime = 0;
        }

        
    }
}
