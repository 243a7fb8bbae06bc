/*
 * Gives the player a timed flappy-bird form. A touched "FlappyBirdPowerUp" pickup switches off the
 * other power-ups, swaps the sprite and colliders, turns "Line" colliders into triggers and parks
 * the pickup far away. While the form is active, gravity is doubled, the body faces its velocity,
 * it is pushed toward 5 units on x, and the time left is shown. Expiry or die() restores the
 * normal form, and die() also returns the pickups to their recorded places.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FlappyBirdPowerUpPlayer : MonoBehaviour
{
	/// <summary>
	/// Shared with other scripts and with die(); Start sets it back to false.
	/// </summary>
	public static bool FlappyBirdPowerUpEnabled = false;

	/// <summary>
	/// True between a collision's enter and exit; rotation toward velocity is skipped while
	/// touching something.
	/// </summary>
	private bool touchAnything;

	public float PowerUpTime;
	private float activeTime;

	public Sprite FlappyBird;
	private Sprite Original;
	public Text textTimeLeft;

	/// <summary>
	/// Set by the static die() and handled in the next Update, because die() cannot reach instance
	/// components.
	/// </summary>
	private static bool stirbt;
	private static bool poly;
	private static bool circle;
	private static bool sprite;

	/// <summary>
	/// Start positions of the pickups, in the order FindGameObjectsWithTag returned them at Start;
	/// the reset uses them by index.
	/// </summary>
	private System.Collections.Generic.List<Vector2> positions = new System.Collections.Generic.List<Vector2> (0);
	private int counter;

	private float originalTextScale;

	private void Start ()
	{
		FlappyBirdPowerUpEnabled = false;
		Original = GetComponent<SpriteRenderer> ().sprite;

		GameObject[] powerUps = GameObject.FindGameObjectsWithTag ("FlappyBirdPowerUp");
		foreach (var powerup in powerUps) {
			positions.Add (powerup.GetComponent<Transform> ().transform.position);
		}

		counter = 0;

		originalTextScale = textTimeLeft.GetComponent<RectTransform> ().localScale.x;
	}

	private void Update () {

		Vector2 dir = GetComponent<Rigidbody2D> ().velocity;
		if(FlappyBirdPowerUpEnabled && !Dead.isDead && touchAnything == false){
			GetComponent<Rigidbody2D>().gravityScale = 2f;
			float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
			GetComponent<Transform> ().transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
		}

		GameObject[] powerUps = GameObject.FindGameObjectsWithTag ("FlappyBirdPowerUp");
		foreach (var powerup in powerUps) {
			// A pickup counts as touched through either player collider; each pickup needs a
			// PolygonCollider2D.
			if (GetComponent<CircleCollider2D> ().IsTouching (powerup.GetComponent<PolygonCollider2D>()) || GetComponent<PolygonCollider2D> ().IsTouching (powerup.GetComponent<PolygonCollider2D>())) {
				// Picking this up cancels the other power-ups so only one form is active.
				wechselPowerUp.wechselPowerUpEnabled = false;
				TeleportationPowerUp.teleportationPowerUpEnabled = false;
				ForcePowerUp.ForcePowerUpEnabled = false;
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (5, 0);
				powerup.GetComponent<Transform> ().position = new Vector3(0, 1000, 0);
				FlappyBirdPowerUpEnabled = true;
				activeTime = 0;
				GetComponent<SpriteRenderer> ().sprite = FlappyBird;
				GetComponent<PolygonCollider2D> ().enabled = true;
				GetComponent<CircleCollider2D> ().enabled = false;

				GameObject[] lines = GameObject.FindGameObjectsWithTag ("Line");
				foreach (var line in lines) {
					// Lines become triggers, so the player passes through line objects instead of
					// colliding with them.
					line.GetComponent<Collider2D> ().isTrigger = true;
				}
			}
		}

		// Tops up x speed with a small force whenever it drops below 5, for example after bumping
		// into something.
		if (GetComponent<Rigidbody2D> ().velocity.x < 5 && FlappyBirdPowerUpEnabled && !Dead.isDead) {
			GetComponent<Rigidbody2D> ().AddForce(new Vector2(3, 0));
		}

		if (FlappyBirdPowerUpEnabled) {
			activeTime += Time.deltaTime;
			textTimeLeft.GetComponent<Text> ().enabled = true;
			// Shows the seconds left to two decimals: PowerUpTime 10 and activeTime 3.456 give
			// "6.54".
			textTimeLeft.text = String.Format ("{0:F2}", Math.Round ((PowerUpTime - activeTime), 2));
		}
		else {
			activeTime = 0;
		}

		// The timer text is hidden only when none of the four power-ups is active, since they all
		// share it.
		if (wechselPowerUp.wechselPowerUpEnabled == false && FlappyBirdPowerUpEnabled == false && TeleportationPowerUp.teleportationPowerUpEnabled == false && ForcePowerUp.ForcePowerUpEnabled == false) {
			textTimeLeft.GetComponent<Text> ().enabled = false;
		}

		// Expiry restores the circle collider, sprite and gravity and makes lines solid again.
		if(activeTime>=PowerUpTime){
			activeTime = 0;
			FlappyBirdPowerUpEnabled = false;
			GetComponent<PolygonCollider2D> ().enabled = false;
			GetComponent<CircleCollider2D> ().enabled = true;
			GetComponent<Rigidbody2D> ().gravityScale = 1f;

			GetComponent<SpriteRenderer> ().sprite = Original;

			GameObject[] lines = GameObject.FindGameObjectsWithTag ("Line");
			foreach (var line in lines) {
				line.GetComponent<Collider2D> ().isTrigger = false;
			}
		}

		// Unlike expiry, death also moves the pickups back; counter pairs the i-th pickup found
		// with the i-th recorded position.
		if (stirbt) {
			GetComponent<PolygonCollider2D> ().enabled = false;
			GetComponent<CircleCollider2D> ().enabled = true;

			GetComponent<SpriteRenderer> ().sprite = Original;
			GetComponent<Rigidbody2D> ().gravityScale = 1f;
			activeTime = 0;
			stirbt = false;

			GameObject[] resetPowerUps = GameObject.FindGameObjectsWithTag ("FlappyBirdPowerUp");
			foreach (var powerup in resetPowerUps) {
				powerup.GetComponent<Transform> ().transform.position = positions[counter];
				counter++;
			}
			GameObject[] lines = GameObject.FindGameObjectsWithTag ("Line");
			foreach (var line in lines) {
				line.GetComponent<Collider2D> ().isTrigger = false;
			}

			counter = 0;
		}

		// After death the body falls with normal gravity, turned to point straight down.
		if(Dead.isDead){
			GetComponent<Rigidbody2D>().gravityScale = 1f;
			GetComponent<Transform> ().transform.rotation = Quaternion.AngleAxis (-90, Vector3.forward);
		}
	}

	private void OnCollisionEnter2D(Collision2D col)
	{
		touchAnything = true;
	}

	private void OnCollisionExit2D(Collision2D other)
	{
		touchAnything = false;
	}



	public static void die()
	{
		FlappyBirdPowerUpEnabled = false;
		stirbt = true;
	}
}
