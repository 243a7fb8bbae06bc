/*
 * Shows a countdown to the next coin refresh, due refreshTime hours after the stored "oldDate".
 * Start draws it once and Update redraws it about once a second. Once the time has passed, the
 * text is cleared and the countdown stops for this instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ZeitBisZumNaechstenCoinRefresh : MonoBehaviour
{
	private bool sollZeitAnzeigen;
	private float zeit;

	private void Start(){
		sollZeitAnzeigen = true;

		// refreshTime is set back to 24 whenever "refreshTimeSet" is not true.
		if (!PlayerPrefsX.GetBool ("refreshTimeSet")) {
			PlayerPrefs.SetInt ("refreshTime", 24);
		}

		// 1/24 of a day is one hour, so 24 gives 1 day. DateTime.Parse throws if "oldDate" is
		// missing or not a date.
		if (DateTime.Parse (PlayerPrefs.GetString ("oldDate")).AddDays(1.0f / 24.0f * PlayerPrefs.GetInt("refreshTime")) <= DateTime.Now) {
			sollZeitAnzeigen = false;
			GetComponent<Text> ().text = "";
		} 

		if (sollZeitAnzeigen) {
			// Hours, Minutes and Seconds are TimeSpan parts: with oldDate at 10:00 and now at
			// 13:30:15, the text reads "Refresh in: 20 h 29 m 45 s".
			GetComponent<Text> ().text = "Refresh in: " + (DateTime.Parse (PlayerPrefs.GetString ("oldDate")).AddDays (1.0f / 24.0f * PlayerPrefs.GetInt ("refreshTime")) - DateTime.Now).Hours
				+ " h " + (DateTime.Parse (PlayerPrefs.GetString ("oldDate")).AddDays(1.0f / 24.0f * PlayerPrefs.GetInt("refreshTime")) - DateTime.Now).Minutes
				+ " m " + (DateTime.Parse (PlayerPrefs.GetString ("oldDate")).AddDays(1.0f / 24.0f * PlayerPrefs.GetInt("refreshTime")) - DateTime.Now).Seconds
				+ " s";
		}
	}

	private void Update(){
		zeit += Time.deltaTime;

		// zeit accumulates frame time, so the check runs at most about once per second.
		if (zeit >= 1 && sollZeitAnzeigen) {
			zeit = 0;
			if (DateTime.Parse (PlayerPrefs.GetString ("oldDate")).AddDays (1.0f / 24.0f * PlayerPrefs.GetInt ("refreshTime")) <= DateTime.Now) {
				sollZeitAnzeigen = false;
				GetComponent<Text> ().text = "";
			} else {
				GetComponent<Text> ().text = "Refresh in: " + (DateTime.Parse (PlayerPrefs.GetString ("oldDate")).AddDays (1.0f / 24.0f * PlayerPrefs.GetInt ("refreshTime")) - DateTime.Now).Hours
					+ " h " + (DateTime.Parse (PlayerPrefs.GetString ("oldDate")).AddDays (1.0f / 24.0f * PlayerPrefs.GetInt ("refreshTime")) - DateTime.Now).Minutes
					+ " m " + (DateTime.Parse (PlayerPrefs.GetString ("oldDate")).AddDays (1.0f / 24.0f * PlayerPrefs.GetInt ("refreshTime")) - DateTime.Now).Seconds
					+ " s";
			}
		}
	}
}
