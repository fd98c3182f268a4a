/*
 * Tints three UI images each frame from the crystal flags on a CheckCrystalCollect: images 0, 1
 * and 2 take colorOn when the green, red or yellow flag equals 1, and take colorOff otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapDetails : MonoBehaviour
{

    public CheckCrystalCollect checkCrystals;

    public Image[] sprites;

    public Color colorOff;
    public Color colorOn;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (checkCrystals.green == 1) {
            sprites[0].color = colorOn;
        } else {
            sprites[0].color = colorOff;
        }


        if (checkCrystals.red == 1) {
            sprites[1].color = colorOn;
        } else {
            sprites[1].color = colorOff;
        }


        if (checkCrystals.yellow == 1) {
            sprites[2].color = colorOn;
        } else {
            sprites[2].color = colorOff;
        }

    }
}
