/*
 * Pickup for the timed switch mode, laid out like ForcePowerUp. Touching it turns off the other
 * power-up flags, launches the player at (5, 8) with gravity off, moves the pickup away and makes
 * "Line" colliders triggers. While the mode is on, the player is pushed right whenever its
 * horizontal speed is below 5. Flag, timer and last-touched instance are static, so one shared
 * countdown runs. At maxTime, gravity and solid lines return.
 */
using UnityEngine.UI;
using UnityEngine;

public class wechselPowerUp : MonoBehaviour
{
    public GameObject Player;
    private float forceFactor = 5f;
    private bool mousePressed;

    public int maxTime;
    public Text textTimeLeft;
    public static bool wechselPowerUpEnabled;
    private static float activeTime;
    // The pickup that was touched last counts the shared time, once a frame.
    private static wechselPowerUp pickedUp;

    // Start is called before the first frame update
    void Start()
    {
        activeTime = 0f;
        wechselPowerUpEnabled = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (Player.GetComponent<Collider2D>().IsTouching(GetComponent<Collider2D>()))
        {
            wechselPowerUpEnabled = true;
            TeleportationPowerUp.teleportationPowerUpEnabled = false;
            FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled = false;
            ForcePowerUp.ForcePowerUpEnabled = false;


            // Restarting at 0 gives a re-picked copy the full maxTime.
            activeTime = 0f;
            pickedUp = this;

            //von GravityInverted.cs
            Player.GetComponent<Rigidbody2D>().velocity = new Vector2(5f, 8f);
            Player.GetComponent<Rigidbody2D>().gravityScale = 0;
            gameObject.GetComponent<Transform>().position = new Vector3(0, 1000, 0);

            //Ball weiterlaufen wenn man Stein Berührt
            foreach (var Line in GameObject.FindGameObjectsWithTag("Line"))
            {
                Line.GetComponent<Collider2D>().isTrigger = true;
            }
        }

        //if Ball Hin- und Herwippt 

        if (Player.GetComponent<Rigidbody2D>().velocity.x < 5f && wechselPowerUpEnabled==true && !Dead.isDead)
        {
            // A force of 3 is added every frame while the speed is below 5 units/s. This tops up
            // the rightward speed gradually instead of setting it.
            Player.GetComponent<Rigidbody2D>().AddForce(new Vector2(3f, 0f));

        }

        if (wechselPowerUpEnabled)
        {
            if (pickedUp == this) activeTime += Time.deltaTime;
            //Zeitanzeige
            textTimeLeft.enabled = true;
            // Shown as remaining seconds to two decimals. Reaching maxTime below ends the mode.
            textTimeLeft.text = string.Format("{0:F2}", System.Math.Round(maxTime - activeTime, 2));
        }
        else {
            activeTime = 0f;
        }
        if (activeTime >= maxTime)
        {
            textTimeLeft.enabled = false;
            wechselPowerUpEnabled = false;
            activeTime = 0;
            Player.GetComponent<Rigidbody2D>().gravityScale = 1;
            foreach (var Line in GameObject.FindGameObjectsWithTag("Line"))
            {
                Line.GetComponent<Collider2D>().isTrigger = false;
            }

        }

        if (!ForcePowerUp.ForcePowerUpEnabled && !FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled && !TeleportationPowerUp.teleportationPowerUpEnabled && !wechselPowerUpEnabled) {
            textTimeLeft.enabled = false;
            activeTime = 0f;
        }

    }
}
