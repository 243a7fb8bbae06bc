/*
 * Sits on a level button's number Text and uses saved progress to make the level playable, offer
 * an ad unlock, or block it. Start and Update run the same three checks in order, so a later match
 * overrides an earlier one. Pressing the level loads its scene; the ad button opens Ad's screens
 * through its static fields.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Levels : MonoBehaviour
{
	private Text levelNumber;
	public SpriteRenderer locked;
	public Button advertButton;
	private Button levelButton;
	private float zeit;

	private void Start()
	{
		levelButton = GetComponentInParent<Button> ();
		levelNumber = GetComponent<Text> ();
		// Unlocks when the previous level is completed, when this is level 1, or when the ad was
		// watched while the ad screen is closed; && binds tighter than ||, so the position test
		// applies only to the ad case.
		if (PlayerPrefs.GetInt ("Level" + (int.Parse(levelNumber.text) - 1) + "Completed") == 1 || int.Parse(levelNumber.text) == 1 || PlayerPrefs.GetInt("AdWatched" + levelNumber.text) == 1 && Ad.position.Equals(new Vector3(1000,1000,0))) {
			levelButton.enabled = true;
			advertButton.enabled = false;
			locked.enabled = false;
		}
		if (int.Parse (levelNumber.text) > 1 && PlayerPrefs.GetInt ("Level" + (int.Parse (levelNumber.text) - 1) + "Completed") != 1 && PlayerPrefs.GetInt("AdWatched" + levelNumber.text) != 1 &&  Ad.position.Equals(new Vector3(1000,1000,0))) {
			levelButton.enabled = false;
			advertButton.enabled = true;
			locked.enabled = true;
		}
		// While the ad screen is open, both buttons are off regardless of progress.
		if (Ad.position.Equals (new Vector3(0,0,0))) {
			levelButton.enabled = false;
			advertButton.enabled = false;
		}
	}

	private void Update()
	{

		if (PlayerPrefs.GetInt ("Level" + (int.Parse(levelNumber.text) - 1) + "Completed") == 1 || int.Parse(levelNumber.text) == 1 || PlayerPrefs.GetInt("AdWatched" + levelNumber.text) == 1 && Ad.position.Equals(new Vector3(1000,1000,0))) {
			levelButton.enabled = true;
			advertButton.enabled = false;
			locked.enabled = false;
		}
		if (int.Parse (levelNumber.text) > 1 && PlayerPrefs.GetInt ("Level" + (int.Parse (levelNumber.text) - 1) + "Completed") != 1 && PlayerPrefs.GetInt("AdWatched" + levelNumber.text) != 1 &&  Ad.position.Equals(new Vector3(1000,1000,0))) {
			levelButton.enabled = false;
			advertButton.enabled = true;
			locked.enabled = true;
		}
		if (Ad.position.Equals (new Vector3(0,0,0))) {
			levelButton.enabled = false;
			advertButton.enabled = false;
		}
	}

	public void loadLevel(){
		ShowTime.time = 0;
		Dead.isDead = false;
		Physics2D.gravity = new Vector2(0, -9.81f);
		SceneManager.LoadScene ("Level" + levelNumber.text);
		// This "Tried" flag is what loadAdvertScreen checks for the next level.
		PlayerPrefs.SetInt ("Level" + int.Parse(levelNumber.text) + "Tried", 1);
	}

	public void loadAdvertScreen(){
		Debug.Log ("loadAdvertScreenButton");
		if (int.Parse(levelNumber.text) < 17) {
			Debug.Log ("loadAdvertScreen");
			// Level 5 opens the ad screen only if "Level4Tried" is 1; otherwise the alternative
			// screen is shown.
			if (PlayerPrefs.GetInt ("Level" + (int.Parse (levelNumber.text) - 1) + "Tried") == 1) {
				Ad.showAdScreen = true;
				Ad.position = new Vector3 (0, 0, 0);
				Ad.levelNumber = int.Parse (levelNumber.text);
			} else {
				Ad.showAlternativeScreen = true;
				Ad.position2 = new Vector3 (0, 0, 0);
			}
		}
	}
}
