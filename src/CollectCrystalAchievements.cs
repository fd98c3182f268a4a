/*
 * Shows progress toward the 100- and 1000-crystal achievements, using a count read once from
 * PlayerPrefs at start and a language index re-read every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectCrystalAchievements : MonoBehaviour {

	public int crystalCollect;
	public Text collect100c, collect1000c;
	int language;
	
	void Start () {
		// A missing key reads as 0, so a fresh save shows no progress.
		crystalCollect = PlayerPrefs.GetInt("AchievementsCrystallCollects");
	}

	void Update () {

		// Reading this every frame picks up a language change made elsewhere; values 0, 1 and 2
		// give English, French and Portuguese, and any other value leaves the text unchanged.
		language = PlayerPrefs.GetInt("Language");

		// Below the goal the label shows count/goal, for example 42 gives "Collect 42/100
		// crystals"; at or above it the [OK] form is shown.
		if (crystalCollect < 100) {

			if (language == 0) {
				collect100c.text = "Collect " + crystalCollect.ToString() + "/100 crystals";
			}
			else if (language == 1) {
				collect100c.text = "Collecter " + crystalCollect.ToString() + "/100 cristaux";
			}
			else if (language == 2) {
				collect100c.text = "Colete " + crystalCollect.ToString() + "/100 cristais";
			}
		}
		else if (crystalCollect >= 100) {

			if (language == 0) {
				collect100c.text = "Collect 100 crystals [OK]";
			}
			else if (language == 1) {
				collect100c.text = "Collecter 100 cristaux [OK]";
			}
			else if (language == 2) {
				collect100c.text = "Colete 100 cristais [OK]";
			}
		}

		if (crystalCollect < 1000) {

			if (language == 0) {
				collect1000c.text = "Collect " + crystalCollect.ToString() + "/1000 crystals";
			}
			else if (language == 1) {
				collect1000c.text = "Collecter " + crystalCollect.ToString() + "/1000 cristaux";
			}
			else if (language == 2) {
				collect1000c.text = "Colete " + crystalCollect.ToString() + "/1000 cristais";
			}
		}
		else if (crystalCollect >= 1000) {

			if (language == 0) {
				collect1000c.text = "Collect 1000 crystals [OK]";
			}
			else if (language == 1) {
				collect1000c.text = "Collecter 1000 cristaux [OK]";
			}
			else if (language == 2) {
				collect1000c.text = "Colete 1000 cristais [OK]";
			}
		}
	}
}
