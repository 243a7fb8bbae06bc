/*
 * Counts stars once at Start, up to three per level from 1 to anzahlLevel, one each for Completed,
 * Time and Strokes equal to 1; levels 1 and 2 with two and one flags give 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnzahlSterne : MonoBehaviour
{
	private int anzahlSterne;
	public int anzahlLevel;

	private void Start(){
		anzahlSterne = 0;
		for (int i = 1; i <= anzahlLevel; i++) {
			if (PlayerPrefs.GetInt ("Level" + i + "Completed") == 1) {
				anzahlSterne++;
			}
			if (PlayerPrefs.GetInt ("Level" + i + "Time") == 1) {
				anzahlSterne++;
			}
			if (PlayerPrefs.GetInt ("Level" + i + "Strokes") == 1) {
				anzahlSterne++;
			}
		}

		GetComponent<Text> ().text = "" + anzahlSterne;
	}

}
