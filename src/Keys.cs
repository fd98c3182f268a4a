/*
 * Shows the icon of each key flagged by CollectKeys and activates door once all three flags are
 * true; these activations repeat every frame and nothing here turns them off.
 */
using UnityEngine;

public class Keys : MonoBehaviour
{
    public bool key1, key2, key3;
    public GameObject[] key;
    public GameObject door;

    private void Start()
    {

    }

    private void Update()
    {
        if (key1)
        {
            key[0].SetActive(true);
        }

        if (key2)
        {
            key[1].SetActive(true);
        }

        if (key3)
        {
            key[2].SetActive(true);
        }

        if (key1 && key2 && key3)
        {
            door.SetActive(true);        
        }
    }
}
