/*
 * Applies the saved "Background" colour whenever it differs from (0,0,0,0). The camera gets it
 * once at Start. Each listed object gets it on its SpriteRenderer and UI Image at Start and again
 * every frame, so later colour changes reach the objects but not the camera.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackgroundColor : MonoBehaviour
{
	private Camera cam;
	public List<GameObject> auchHintergrundFarbe;

	private void Start(){
		cam = GetComponent<Camera>();
		if (PlayerPrefsX.GetColor ("Background") != new Color (0, 0, 0, 0)) {
			cam.backgroundColor = PlayerPrefsX.GetColor ("Background");
		}

		foreach(GameObject go in auchHintergrundFarbe) {
			if (PlayerPrefsX.GetColor ("Background") != new Color (0, 0, 0, 0)) {
				if (go.GetComponent<SpriteRenderer> () != null)
					go.GetComponent<SpriteRenderer> ().color = PlayerPrefsX.GetColor ("Background");

				if (go.GetComponent<UnityEngine.UI.Image> () != null)
					go.GetComponent<UnityEngine.UI.Image> ().color = PlayerPrefsX.GetColor ("Background");
			}
		}
	}

	/// <summary>
	/// Repeats the object pass from Start each frame; the camera is not updated here.
	/// </summary>
	private void Update() {
		foreach(GameObject go in auchHintergrundFarbe) {
			if (PlayerPrefsX.GetColor ("Background") != new Color (0, 0, 0, 0)) {
				if (go.GetComponent<SpriteRenderer> () != null)
					go.GetComponent<SpriteRenderer> ().color = PlayerPrefsX.GetColor ("Background");

				if (go.GetComponent<UnityEngine.UI.Image> () != null)
					go.GetComponent<UnityEngine.UI.Image> ().color = PlayerPrefsX.GetColor ("Background");
			}
		}
	}
}
