/*
 * Buys the item that LoadBuying.load opened, reading the price from this object's own Text; on
 * success it deducts the coins, swaps the active bought and unbought objects and saves the item's
 * key as 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour
{
	public Color paidColor;

	private void Start()
	{
	}

	public void buy()
	{
		if (Int32.Parse (GetComponent<Text> ().text) <= PlayerPrefs.GetInt ("Coins")) {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - Int32.Parse (GetComponent<Text> ().text));
			foreach (GameObject go in LoadBuying.aktivBezahlt) {
				go.SetActive (true);
			}
			foreach (GameObject go in LoadBuying.aktivNichtBezahlt) {
				go.SetActive (false);
			}
			PlayerPrefs.SetInt (LoadBuying.activePrefKey, 1);
		}
	}
}
