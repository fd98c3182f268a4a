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
        // A clock is only shown when a best time is stored: 0:0 means none.
        if(bestMinutes != 0 || bestSegunds != 0)
        {
            sprite.color = new Color(1, 1, 1, 1);

            // spritesClock index 0 is shown for gold times, 1 for silver and 2 for slower ones.
            // Times are compared in seconds.
            float best = bestMinutes * 60 + bestSegunds;
            if (best <= goldM * 60 + goldS)
            {
                sprite.sprite = spritesClock[0];
            }
            else if (best > goldM * 60 + goldS && best <= silverM * 60 + silverS)
            {
                sprite.sprite = spritesClock[1];
            }
            else if (best > silverM * 60 + silverS)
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
