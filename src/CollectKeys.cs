/*
 * Sets one of the three key flags on the shared Keys component when the player touches this
 * pickup. It plays the pickup sound and animation once, adds the pickup to a stored achievement
 * total, and destroys the object a second later.
 */
using UnityEngine;

public class CollectKeys : MonoBehaviour
{
    public string keyT;
    
    public Keys key;

    int playSF, keysCollect;

    private void Start()
    {
        keysCollect = PlayerPrefs.GetInt("KeysCollectAchievements");
    }

    private void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // keyT must be exactly key1, key2 or key3; any other text sets no flag but still plays
            // effects and counts.
            if(keyT == "key1")
            {
                key.key1 = true;
            }
            else if (keyT == "key2")
            {
                key.key2 = true;
            }
            else if (keyT == "key3")
            {
                key.key3 = true;
            }

            // playSF limits the effects to the first entry during the object's last second.
            if(playSF == 0)
            {
                other.GetComponent<Player>().sounds[4].Play();

                GetComponent<Animator>().Play("key");

                Destroy(transform.GetChild(0).transform.GetChild(0).gameObject);

                playSF = 1;
            }

            // The stored key achievement counter stops increasing at 101. It is read again here, so
            // every key of the scene adds its own.
            keysCollect = PlayerPrefs.GetInt("KeysCollectAchievements");
            if(keysCollect < 101)
            {
                keysCollect++;
                PlayerPrefs.SetInt("KeysCollectAchievements", keysCollect);
            }

            Destroy(gameObject, 1);
        }
    }

}
