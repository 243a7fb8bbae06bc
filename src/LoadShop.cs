/*
 * Switches between the shop view and the other view by toggling two lists; load also closes the
 * buying panel, while unload reverses the lists and leaves that panel alone.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadShop : MonoBehaviour
{
	public static int currentItem;
	public List<GameObject> thingsToUnload;
	public List<GameObject> thingsToLoad;

	public GameObject buyingCanvas;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void load()
	{
		foreach(GameObject go in thingsToLoad) {
			go.SetActive (true);
		}
		foreach(GameObject go in thingsToUnload) {
			go.SetActive (false);
		}

		buyingCanvas.SetActive (false);
	}

	public void unload()
	{
		foreach(GameObject go in thingsToLoad) {
			go.SetActive (false);
		}
		foreach(GameObject go in thingsToUnload) {
			go.SetActive (true);
		}
	}
}
