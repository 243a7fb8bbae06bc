/*
 * Pickup for a timed steering mode that turns off the other power-up flags when the player touches
 * it. While the mode is on, gravity is off, "Line" colliders are triggers, and the pointer pulls
 * the player's velocity toward itself. The flag, timer and last-touched instance are static, so
 * all copies share one countdown. Only the pickedUp instance advances it, so it grows once per
 * frame.
 */
using UnityEngine.UI;
using UnityEngine;

public class ForcePowerUp : MonoBehaviour
{
    public GameObject Player;
    private float forceFactor = 50f;
    private bool mousePressed;

    //Kamera für die Berechnug der Force
    public Camera cam;

    //von wechselPowerUp
    public int maxTime;
    public Text textTimeLeft;
    public static bool ForcePowerUpEnabled;
    private static float activeTime;
    // The pickup that was touched last counts the shared time, once a frame.
    private static ForcePowerUp pickedUp;

    // Start is called before the first frame update
    void Start()
    {
        activeTime = 0f;
        ForcePowerUpEnabled = false;
        mousePressed = false;
    }

    // Update is called once per frame
    void Update()
    {

        // Touching also resets the timer, so picking up another copy restarts the full maxTime.
        if (Player.GetComponent<Collider2D>().IsTouching(GetComponent<Collider2D>()))
        {
            ForcePowerUpEnabled = true;
            wechselPowerUp.wechselPowerUpEnabled = false;
            FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled = false;
            TeleportationPowerUp.teleportationPowerUpEnabled = false;

            activeTime = 0f;
            pickedUp = this;


            //von GravityInverted.cs
            Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            Player.GetComponent<Rigidbody2D>().gravityScale = 0;
            // Moving the pickup far above the level keeps it from being touched again on later
            // frames.
            gameObject.GetComponent<Transform>().position = new Vector3(0, 1000, 0);

            //Ball weiterlaufen wenn man Stein Berührt
            foreach (var Line in GameObject.FindGameObjectsWithTag("Line"))
            {
                Line.GetComponent<Collider2D>().isTrigger = true;
            }
        }

        if (ForcePowerUpEnabled)
        {
            if (pickedUp == this) activeTime += Time.deltaTime;
            //Zeitanzeige
            textTimeLeft.enabled = true;
            // Example: maxTime 5 and activeTime 1.234 give 3.766, shown as "3.77".
            textTimeLeft.text = string.Format("{0:F2}", System.Math.Round(maxTime - activeTime, 2));
        }
        else
        {
            activeTime = 0f;
        }
        // This runs even when the mode is off, but activeTime is 0 then. So with a positive
        // maxTime it only ends a running power-up.
        if (activeTime >= maxTime)
        {
            textTimeLeft.enabled = false;
            ForcePowerUpEnabled = false;
            activeTime = 0;
            mousePressed = false;
            Player.GetComponent<Rigidbody2D>().gravityScale = 1;
            foreach (var Line in GameObject.FindGameObjectsWithTag("Line"))
            {
                Line.GetComponent<Collider2D>().isTrigger = false;
            }

        }

        if (!wechselPowerUp.wechselPowerUpEnabled && !FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled && !TeleportationPowerUp.teleportationPowerUpEnabled && !ForcePowerUpEnabled)
        {
            textTimeLeft.enabled = false;
            activeTime = 0f;
        }

        if (ForcePowerUpEnabled)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // mousePressed carries the held state between the Down and Up frames, so steering
                // continues while the button stays down.
                mousePressed = true;
            }
            if (Input.GetMouseButtonUp(0))
            {
                mousePressed = false;
            }
            if (mousePressed == true)
            {
                Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Velocity is the offset to the pointer times 50, divided by the camera's
                // orthographic size. A pointer 2 units to the right with size 5 gives 20 units/s
                // to the right, and farther pointers give faster motion.
                Player.GetComponent<Rigidbody2D>().velocity = (mousePosition - Player.GetComponent<Rigidbody2D>().position) * forceFactor * (1/cam.orthographicSize);
                

            }
            //für Mobilgeräte
            if (Input.touchCount > 0 && activeTime > 0.1f)
            {
                Touch touch = Input.touches[0];
                Vector2 touchPosition = Camera.main.ScreenToWorldPoint(touch.position);
                Player.GetComponent<Rigidbody2D>().velocity = (touchPosition - Player.GetComponent<Rigidbody2D>().position) * forceFactor * (1/cam.orthographicSize);

            }
        }
    }
}
