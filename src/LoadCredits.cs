/*
 * Shows or hides the assigned Credits object from two public button handlers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadCredits : MonoBehaviour {

	public GameObject Credits;
	
	public void loadCredits()
	{
		Credits.SetActive(true);
	}
	
	public void unloadCredits()
	{
		Credits.SetActive(false);
	}
}
