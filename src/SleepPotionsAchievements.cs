/*
 * Shows progress toward using the sleep potion 100 and 200 times, from a count read once from
 * PlayerPrefs at start and a language index re-read every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SleepPotionsAchievements : MonoBehaviour {

	public int usedPotions;
	public Text potions100, potions200;
	int language;
	
	void Start () {
		// A missing key reads as 0, giving 0/100 and 0/200.
		usedPotions = PlayerPrefs.GetInt("SleepPotionsTimeAchievements");
	}

	void Update () {

		// Values 0, 1 and 2 choose English, French and Portuguese text; any other value leaves
		// both labels as they were.
		language = PlayerPrefs.GetInt("Language");

		if (usedPotions < 100) {

			if (language == 0) {
				potions100.text = "Use sleep potion " + usedPotions.ToString() + "/100 times";
			}
			else if (language == 1) {
				potions100.text = "Utiliser la potion de sommeil " + usedPotions.ToString() + "/100 fois";
			}
			else if (language == 2) {
				potions100.text = "Use a poção do sono " + usedPotions.ToString() + "/100 vezes";
			}
		}
		else if (usedPotions >= 100) {

			if (language == 0) {
				potions100.text = "Use sleep potion 100 times [OK]";
			}
			else if (language == 1) {
				potions100.text = "Utiliser la potion de sommeil 100 fois [OK]";
			}
			else if (language == 2) {
				potions100.text = "Use a poção do sono 100 vezes [OK]";
			}
		}

		// Each goal is tested on its own: 150 uses shows the 100 line as [OK] while the 200 line
		// reads 150/200.
		if (usedPotions < 200) {

			if (language == 0) {
				potions200.text = "Use sleep potion " + usedPotions.ToString() + "/200 times";
			}
			else if (language == 1) {
				potions200.text = "Utiliser la potion de sommeil " + usedPotions.ToString() + "/200 fois";
			}
			else if (language == 2) {
				potions200.text = "Use a poção do sono " + usedPotions.ToString() + "/200 vezes";
			}
		}
		else if (usedPotions >= 200) {

			if (language == 0) {
				potions200.text = "Use sleep potion 200 times [OK]";
			}
			else if (language == 1) {
				potions200.text = "Utiliser la potion de sommeil 200 fois [OK]";
			}
			else if (language == 2) {
				potions200.text = "Use a poção do sono 200 vezes [OK]";
			}
		}
	}
}
