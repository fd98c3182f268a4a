using UnityEngine;

public class TrunkBoss : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        // The branch sets the trunk's second child AudioSource. Its spatialBlend and priority
        // differ for a trunk turned 180 degrees about y.
        if(transform.eulerAngles.y == 180)
        {
            transform.GetChild(1).GetComponent<AudioSource>().spatialBlend = -1;
            transform.GetChild(1).GetComponent<AudioSource>().priority = 50;
        }
        else
        {
            transform.GetChild(1).GetComponent<AudioSource>().spatialBlend = 1;
            transform.GetChild(1).GetComponent<AudioSource>().priority = 100;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // Movement is along the trunk's local x axis, so rotation sets the direction.
        transform.Translate(speed * Time.deltaTime, 0, 0);
    }
}
