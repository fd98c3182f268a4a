using UnityEngine;

public class ItemUnlockPowersUps : MonoBehaviour
{
    public string idPowerGet;
    public string idItemGet;
    private int check;
    private int itemGet;
    private int audioSF;
    public AudioSource sf;
    // Start is called before the first frame update
    void Start()
    {
        itemGet = PlayerPrefs.GetInt(idPowerGet);
        check = PlayerPrefs.GetInt(idItemGet);
        audioSF = PlayerPrefs.GetInt("AudioST");
    }

    // Update is called once per frame
    void Update()
    {
        if (check == 1)
        {
            // A set flag means this item was collected in an earlier session.
            Destroy(this.gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            // The shared counter is read again, so another item taken in the same scene keeps its
            // increment.
            itemGet = PlayerPrefs.GetInt(idPowerGet) + 1;
            PlayerPrefs.SetInt(idPowerGet, itemGet);
            PlayerPrefs.SetInt(idItemGet, 1);
            // Hidden and non-colliding at once so the sound can finish during the 2 second delayed
            // destroy.
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<SpriteRenderer>().enabled = false;
            // Sound plays only when the stored audio setting is 0.
            if(audioSF == 0)
            {
                sf.Play();
            }
            Destroy(this.gameObject, 2f);
        }
    }
}
