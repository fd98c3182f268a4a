using UnityEngine;

public class SelectLanguage : MonoBehaviour
{
    /// <summary>
    /// The saved choice: 0 English, 1 French, 2 Portuguese.
    /// </summary>
    public int language;

    private void Update()
    {
        // Read every frame, as the achievement screens read it, so a switch shows at once.
        language = PlayerPrefs.GetInt("Language");
    }
}
