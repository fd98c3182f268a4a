/*
 * Loads the three boss-crystal flags from PlayerPrefs once at start, and each frame shows sprites
 * 0, 1 and 2 only when the green, red or yellow flag equals 1.
 */
using UnityEngine;

public class CheckCrystalCollect : MonoBehaviour
{

    public int green;
    public int red;
    public int yellow;

    public GameObject[] sprites;


    // Start is called before the first frame update
    void Start()
    {
        green = PlayerPrefs.GetInt("GreenCrystalBoss");
        red = PlayerPrefs.GetInt("RedCrystalBoss");
        yellow = PlayerPrefs.GetInt("YellowCrystalBoss");
    }

    // Update is called once per frame
    void Update()
    {
        // The flags are not reread after Start, so a crystal saved later is not shown until the
        // scene reloads.
        if(green == 1) {
            sprites[0].SetActive(true);
        } else {
            sprites[0].SetActive(false);
        }

        if (red == 1) {
            sprites[1].SetActive(true);
        } else {
            sprites[1].SetActive(false);
        }

        if (yellow == 1) {
            sprites[2].SetActive(true);
        } else {
            sprites[2].SetActive(false);
        }
    }
}
