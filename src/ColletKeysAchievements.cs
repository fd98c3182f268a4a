/*
 * Shows progress toward the 50- and 100-key achievements from a count loaded once from PlayerPrefs
 * at start, in the language stored under Language.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColletKeysAchievements : MonoBehaviour {

	public int keysCollect;
	public Text keys50, keys100;
	int language;

	void Start () {
		keysCollect = PlayerPrefs.GetInt("KeysCollectAchievements");
	}

	void Update () {

		// Values 0, 1 and 2 select English, French and Portuguese; any other value leaves both
		// labels as they were.
		language = PlayerPrefs.GetInt("Language");

		// With 37 keys the labels read "Collect 37/50 keys" and "Collect 37/100 keys"; at 60 the
		// first shows [OK] while the second reads 60/100.
		if (keysCollect < 50) {

			if (language == 0) {
				keys50.text = "Collect " + keysCollect.ToString() + "/50 keys";
			}
			else if (language == 1) {
				keys50.text = "collecter " + keysCollect.ToString() + "/50 clés";
			}
			else if (language == 2) {
				keys50.text = "Colete " + keysCollect.ToString() + "/50 chaves";
			}
		}
		else if (keysCollect >= 50) {

			if (language == 0) {
				keys50.text = "Collect 50 keys [OK]";
			}
			else if (language == 1) {
				keys50.text = "collecter 50 clés [OK]";
			}
			else if (language == 2) {
				keys50.text = "Colete 50 chaves [OK]";
			}
		}

		if (keysCollect < 100) {

			if (language == 0) {
				keys100.text = "Collect " + keysCollect.ToString() + "/100 keys";
			}
			else if (language == 1) {
				keys100.text = "collecter " + keysCollect.ToString() + "/100 clés";
			}
			else if (language == 2) {
				keys100.text = "Colete " + keysCollect.ToString() + "/100 chaves";
			}
		}
		else if (keysCollect >= 100) {

			if (language == 0) {
				keys100.text = "Collect 100 keys [OK]";
			}
			else if (language == 1) {
				keys100.text = "collecter 100 clés [OK]";
			}
			else if (language == 2) {
				keys100.text = "Colete 100 chaves [OK]";
			}
		}
	}
}
