using UnityEngine;

public class DestroyObjTime : MonoBehaviour
{
    public float destroyTime;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The delay counts from the first call on the first frame, so the object lives about
        // destroyTime seconds.
        Destroy(gameObject,destroyTime);
    }

}
