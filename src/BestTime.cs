using UnityEngine;
using UnityEngine.SceneManagement;

public class BestTime : MonoBehaviour
{
    public string levelNameLoad;
    public float bestMinutes, bestSegunds;

    public float silverM, silverS, goldM, goldS;

    public Sprite[] spritesClock;

    SpriteRenderer sprite;

    private void Start()
    {
        // Keys match those TimeGameplay writes, so levelNameLoad must equal the level's scene
        // name.
        bestMinutes = PlayerPrefs.GetFloat(levelNameLoad + "BestTimeMinutes");
        bestSegunds = PlayerPrefs.GetFloat(levelNameLoad + "BestTimeSegunds");

        sprite = transform.GetChild(3).GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        // A clock is only shown when the stored minutes are nonzero.
        if(bestMinutes != 0)
        {
            sprite.color = new Color(1, 1, 1, 1);

            // spritesClock index 0 is shown for gold times, 1 for silver and 2 for slower ones.
            if (bestMinutes <= goldM && bestSegunds <= goldS)
            {
                sprite.sprite = spritesClock[0];
            }
            else if (bestMinutes >= goldM && bestSegunds > goldS && bestMinutes <= silverM && bestSegunds <= silverS)
            {
                sprite.sprite = spritesClock[1];
            }
            else if (bestMinutes >= silverM && bestSegunds > silverS)
            {
                sprite.sprite = spritesClock[2];
            }
        }

        // The component disables itself about 1 second after starting.
        Invoke("Off", 1);
    }

    void Off()
    {
        GetComponent<BestTime>().enabled = false;
    }
}
