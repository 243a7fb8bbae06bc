/*
 * At Start tints every "Hindernis"-tagged SpriteRenderer with the saved "Hindernis" colour, unless
 * it equals (0,0,0,0).
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HindernisColor : MonoBehaviour
{
	private void Start()
	{
		GameObject[] hindernisse = GameObject.FindGameObjectsWithTag ("Hindernis");
		foreach (var hindernis in hindernisse) {
			if (PlayerPrefsX.GetColor ("Hindernis") != new Color (0, 0, 0, 0)) {
				hindernis.GetComponent<SpriteRenderer> ().color = PlayerPrefsX.GetColor ("Hindernis");
			}
		}
	}
}
