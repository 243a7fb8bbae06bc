/*
 * Opens a purchase panel for one shop item whose bought state is stored under PrefKey. load acts
 * only if the item is unbought. It stores PrefKey in a static field and, when there are enough
 * coins, also the item's object lists; Coins.buy reads these to complete the purchase. Update
 * keeps a bought item showing its bezahlt objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadBuying : MonoBehaviour
{
	public List<GameObject> thingsToUnload;
	public List<GameObject> thingsToLoad;

	public GameObject buyingCanvas;

	public GameObject notEnoughMoney;

	public GameObject produktNameText;
	public GameObject priceText;

	public string produktName;
	public int price;
	public string PrefKey;

	public List<GameObject> nichtBezahlt;
	public List<GameObject> bezahlt;

	public static string activePrefKey;
	public static List<GameObject> aktivNichtBezahlt;
	public static List<GameObject> aktivBezahlt;

	private bool enoughMoney;

	/// <summary>
	/// Whether the item is affordable is decided only here, so coin changes after Start do not
	/// change which panel load opens.
	/// </summary>
	private void Start(){
		if (PlayerPrefs.GetInt ("Coins") >= price) {
			enoughMoney = true;
		} else {
			enoughMoney = false;
		}
	}

	private void Update(){
		if (PlayerPrefs.GetInt(PrefKey) == 1){
			foreach(GameObject go in bezahlt) {
				go.SetActive (true);
			}
			foreach(GameObject go in nichtBezahlt) {
				go.SetActive (false);
			}
		}
	}

	public void load()
	{
		if (PlayerPrefs.GetInt (PrefKey) != 1){
			activePrefKey = PrefKey;
			foreach(GameObject go in thingsToLoad) {
				go.SetActive (true);
			}
			foreach(GameObject go in thingsToUnload) {
				go.SetActive (false);
			}
			if (enoughMoney) {
				buyingCanvas.SetActive (true);
				produktNameText.GetComponent<UnityEngine.UI.Text> ().text = produktName;
				priceText.GetComponent<UnityEngine.UI.Text> ().text = "" + price;

				aktivNichtBezahlt = nichtBezahlt;
				aktivBezahlt = bezahlt;
			} else {
				notEnoughMoney.SetActive (true);
			}
		}
	}

	public void unload()
	{
		foreach(GameObject go in thingsToLoad) {
			go.SetActive (false);
		}
		foreach(GameObject go in thingsToUnload) {
			go.SetActive (true);
		}
		Debug.Log ("unload buyingCanvas");
		buyingCanvas.SetActive (false);
		// Closes both possible panels, whichever one load opened.
		notEnoughMoney.SetActive (false);
	}
}
