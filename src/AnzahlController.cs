/*
 * Shows the stored coin count as text and refreshes it every frame, so purchases appear at once.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AnzahlController : MonoBehaviour
{
	private void Start()
	{
		GetComponent<Text> ().text = "" + PlayerPrefs.GetInt ("Coins");
	}

	private void Update(){
		GetComponent<Text> ().text = "" + PlayerPrefs.GetInt ("Coins");
	}
}
