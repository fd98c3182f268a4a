using UnityEngine;

public class SpawnPtfMoveSide : MonoBehaviour {

    float spawn;

    public float spawnTime;
    public Transform platform;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        spawn += 1f * Time.deltaTime;

        if (spawn >= spawnTime)
        {

            // Clones spawn at this position every spawnTime seconds, with no parent.
            Instantiate(platform, transform.position, transform.rotation);
            spawn = 0;


        }


    }
}
