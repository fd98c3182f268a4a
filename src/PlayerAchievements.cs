/*
 * Displays progress toward 500 jumps and 100 deaths, from counts loaded once from PlayerPrefs at
 * start, in the language read every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAchievements : MonoBehaviour {

	public int jumpTimes, dieTimes;
	public Text jumpTimesText, dieTimesText;
	int language;

	void Start () {
		// Absent keys read as 0.
		jumpTimes = PlayerPrefs.GetInt("JumpTimesAchievements");
		dieTimes = PlayerPrefs.GetInt("DieTimesAchievements");
	}

	void Update () {

		// Values 0, 1 and 2 select English, French and Portuguese; other values leave the labels
		// untouched.
		language = PlayerPrefs.GetInt("Language");

		// For example 120 jumps shows "Jump 120/500 times", and 500 or more shows the [OK] line.
		if (jumpTimes < 500) {

			if (language == 0) {
				jumpTimesText.text = "Jump " + jumpTimes.ToString() + "/500 times";
			}
			else if (language == 1) {
				jumpTimesText.text = "Sauter " + jumpTimes.ToString() + "/500 fois";
			}
			else if (language == 2) {
				jumpTimesText.text = "Pula " + jumpTimes.ToString() + "/500 vezes";
			}
		}
		else if (jumpTimes >= 500) {

			if (language == 0) {
				jumpTimesText.text = "Jump 500 times [OK]";
			}
			else if (language == 1) {
				jumpTimesText.text = "Sauter 500 fois [OK]";
			}
			else if (language == 2) {
				jumpTimesText.text = "Pula 500 vezes [OK]";
			}
		}

		// The death goal is checked independently of the jump goal.
		if (dieTimes < 100) {

			if (language == 0) {
				dieTimesText.text = "Die " + dieTimes.ToString() + "/100 times";
			}
			else if (language == 1) {
				dieTimesText.text = "Mourir " + dieTimes.ToString() + "/100 fois";
			}
			else if (language == 2) {
				dieTimesText.text = "Morre " + dieTimes.ToString() + "/100 vezes";
			}
		}
		else if (dieTimes >= 100) {

			if (language == 0) {
				dieTimesText.text = "Die 100 times [OK]";
			}
			else if (language == 1) {
				dieTimesText.text = "Mourir 100 fois [OK]";
			}
			else if (language == 2) {
				dieTimesText.text = "Morre 100 vezes [OK]";
			}
		}
	}
}
