/*
 * Slides a row of level pages horizontally toward a target x, which MoveLeft and MoveRight change
 * by one page width, abstand. Update clamps the target between 0 and -abstand*(AnzahlPakete-1) and
 * hides the arrow that would go past either end.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MoveLevels : MonoBehaviour
{
	public float abstand;
	private Vector2 sollPosition;
	public int AnzahlPakete;
	public GameObject ButtonLeft;
	public GameObject ButtonRight;

	private void Start()
	{
		GetComponent<RectTransform> ().localPosition = new Vector3 (sollPosition.x, sollPosition.y, 0);
	}

	private void Update(){
		if (sollPosition.x >= 0) {
			ButtonLeft.SetActive (false);
		} else {
			ButtonLeft.SetActive (true);
		}
		// With abstand 800 and 3 pages, the last page sits at x = -1600.
		if (sollPosition.x <= -abstand*(AnzahlPakete - 1)) {
			ButtonRight.SetActive (false);
		} else {
			ButtonRight.SetActive (true);
		}
		if (sollPosition.x > 0) {
			sollPosition = new Vector2 (0, 0);
		}
		if (sollPosition.x < -abstand*(AnzahlPakete - 1)) {
			// Overshooting the last page keeps the target on the last page.
			sollPosition = new Vector2 (-abstand*(AnzahlPakete - 1), 0);
		}
		goToPos (sollPosition.x);
	}

	public void MoveLeft()
	{
		sollPosition = sollPosition + new Vector2 (abstand, 0);
	}

	public void MoveRight()
	{
		sollPosition = sollPosition - new Vector2 (abstand, 0);
	}

	private void goToPos(float xPos){
		Vector3 v3 = GetComponent<RectTransform> ().localPosition;
		if (v3.x > xPos) {
			// Each frame covers 5*deltaTime of the remaining gap, so the motion slows near the
			// target; a gap of 800 at deltaTime 0.02 moves 80.
			v3 = v3 - new Vector3 (Time.deltaTime * 5 * Mathf.Abs(xPos - v3.x), 0, 0);
		}
		if (v3.x < xPos) {
			v3 = v3 + new Vector3 (Time.deltaTime * 5 * Mathf.Abs(xPos - v3.x), 0, 0);
		}

		GetComponent<RectTransform> ().localPosition = v3;
	}
}
