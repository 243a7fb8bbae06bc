/*
 * Runs rewarded video ads and two overlay panels, all driven by static fields that other scripts
 * set. Levels.loadAdvertScreen raises showAdScreen, moves position to the origin and stores
 * levelNumber. A finished ad or a coin purchase then writes "AdWatched"+levelNumber, which Levels
 * reads to unlock that level. unloadAdvertScreen clears both flags and returns position and
 * position2 to their resting values, which Levels treats as the screen being closed.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Ad : MonoBehaviour
{
	public static int levelNumber;
	/// <summary>
	/// (1000,1000,0) marks the ad screen as closed and (0,0,0) as open; Levels compares against
	/// both values exactly.
	/// </summary>
	public static Vector3 position;
	public static Vector3 position2;

	public static bool showAdScreen;
	public static bool showAlternativeScreen;

	public GameObject adScreen;
	public GameObject alternativeScreen;

	void Awake(){
		Advertisement.Initialize ("YOUR_GAME_ID");
	}

	private void Start(){
		position = new Vector3 (1000, 1000, 0);
		position2 = new Vector3 (1000, 700, 0);
	}

	private void Update(){
		if (showAdScreen) {
			adScreen.SetActive (true);
		}
		else {
			adScreen.SetActive (false);
		}

		if (showAlternativeScreen) {
			alternativeScreen.SetActive (true);
		}
		else {
			alternativeScreen.SetActive (false);
		}
	}

	public void showAd(){
		if (Advertisement.IsReady ("rewardedVideo")) {
			ShowOptions options = new ShowOptions { resultCallback = HandleAdResult };
			Advertisement.Show ("rewardedVideo", options);
		}
	}

	public void showAdForCoins(){
		if (Advertisement.IsReady ("rewardedVideo")) {
			ShowOptions options = new ShowOptions { resultCallback = HandleAdResultForCoins };
			Advertisement.Show ("rewardedVideo", options);
		}
	}

	void HandleAdResultForCoins(ShowResult result) {
		switch (result)
		{
		case ShowResult.Finished:
			// Only a finished video pays out 20 coins; skipped or failed results change nothing.
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 20);
			break;
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		}
	}

	void HandleAdResult(ShowResult result) {
		switch (result)
		{
		case ShowResult.Finished:
			PlayerPrefs.SetInt ("AdWatched" + levelNumber, 1);
			break;
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		}
	}

	public void unloadAdvertScreen(){
		showAdScreen = false;
		showAlternativeScreen = false;
		position = new Vector3 (1000, 1000, 0);
		position2 = new Vector3 (1000, 700, 0);
	}

	public void buyLevelUnlock(int price){
		if (PlayerPrefs.GetInt ("Coins") >= price) {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - price);
			PlayerPrefs.SetInt ("AdWatched" + levelNumber, 1);
			unloadAdvertScreen ();
		} else {
			// Not enough coins: Update shows the alternative screen from the next frame on.
			showAlternativeScreen = true;
		}
	}
}
