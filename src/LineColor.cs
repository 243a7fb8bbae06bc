/*
 * Gives this line the saved "Line" colour at both ends, and in the "Home" scene destroys it after
 * 10 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LineColor : MonoBehaviour
{
	private float time;

	private void Start()
	{
		if (PlayerPrefsX.GetColor ("Line") != new Color (0, 0, 0, 0)) {
			GetComponent<LineRenderer> ().SetColors (PlayerPrefsX.GetColor ("Line"), PlayerPrefsX.GetColor ("Line"));
		}
	}

	private void Update(){
		if (SceneManager.GetActiveScene ().name == "Home") {
			time += Time.deltaTime;
			if (time > 10) {
				time = 0;
				Destroy(gameObject);
			}
		}
	}
}
