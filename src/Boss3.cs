using UnityEngine;

/// <summary>
/// The world-3 boss. While life is above zero it attacks for a few seconds, then waits for a few
/// seconds and changes side at the end of each wait; Boss3WizardLight drops a potion in each wait.
/// </summary>
public class Boss3 : MonoBehaviour
{
    public float life;
    public bool wait;
    public bool left;

    private float phaseTime;

    // Update is called once per frame
    void Update()
    {
        if (life > 0)
        {
            // Three seconds of attack (wait false), then three of waiting (wait true).
            phaseTime += 1 * Time.deltaTime;
            if (phaseTime >= 3)
            {
                if (wait)
                {
                    left = !left;
                }
                wait = !wait;
                phaseTime = 0;
            }
        }
    }
}
