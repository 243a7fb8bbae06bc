/*
 * Pickup for a timed teleport mode, built like ForcePowerUp. Touching it turns off the other
 * power-up flags, freezes the player with gravity off, moves the pickup away and makes "Line"
 * colliders triggers. The flag, timer and last-touched instance are static, so all copies share
 * one countdown that only pickedUp advances. The mode ends when the timer reaches maxTime or when
 * the player passes MaxXPosition.
 */
using UnityEngine.UI;
using UnityEngine;

public class TeleportationPowerUp : MonoBehaviour
{
    public GameObject Player;


    public static bool teleportationPowerUpEnabled;

    public int maxTime;
    private static float activeTime;
    // The pickup that was touched last counts the shared time, once a frame.
    private static TeleportationPowerUp pickedUp;
    public Text textTimeLeft;

    //für positionsbegrenzung
    public float MaxXPosition;

    void Start()
    {

        activeTime = 0f;
        teleportationPowerUpEnabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<Collider2D>().IsTouching(Player.GetComponent<Collider2D>()))
        {
            wechselPowerUp.wechselPowerUpEnabled = false;
            FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled = false;
            ForcePowerUp.ForcePowerUpEnabled = false;

            //Zeitcounter neu
            activeTime = 0f;
            teleportationPowerUpEnabled = true;
            pickedUp = this;


            //von GravityInverted.cs
            Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            Player.GetComponent<Rigidbody2D>().gravityScale = 0;
            gameObject.GetComponent<Transform>().position = new Vector3(0, 1000, 0);

            //Ball weiterlaufen wenn man Stein Berührt
            foreach (var Line in GameObject.FindGameObjectsWithTag("Line"))
            {
                Line.GetComponent<Collider2D>().isTrigger = true;
            }
        }

        if (teleportationPowerUpEnabled)
        {
            if (pickedUp == this) activeTime += Time.deltaTime;
            //Zeitanzeige
            textTimeLeft.enabled = true;
            // The remaining time is shown to two decimals. For example, maxTime 3 and activeTime
            // 0.5 show "2.50".
            textTimeLeft.text = string.Format("{0:F2}", System.Math.Round(maxTime - activeTime, 2));
        }
        else
        {
            activeTime = 0f;
        }
        if (activeTime >= maxTime)
        {
            textTimeLeft.enabled = false;
            teleportationPowerUpEnabled = false;
            activeTime = 0;
            Player.GetComponent<Rigidbody2D>().gravityScale = 1;
            foreach (var Line in GameObject.FindGameObjectsWithTag("Line"))
            {
                Line.GetComponent<Collider2D>().isTrigger = false;
            }

        }
        // Passing MaxXPosition ends the mode and makes the lines solid again. Unlike the timeout,
        // it leaves gravityScale unchanged. The text is hidden by the check below once no power-up
        // is on.
        if(Player.GetComponent<Transform>().position.x > MaxXPosition){
            teleportationPowerUpEnabled = false;
            activeTime = 0;
            foreach (var Line in GameObject.FindGameObjectsWithTag("Line"))
            {
                Line.GetComponent<Collider2D>().isTrigger = false;
            }
        }

        if (!wechselPowerUp.wechselPowerUpEnabled && !FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled && !teleportationPowerUpEnabled && !ForcePowerUp.ForcePowerUpEnabled)
        {
            textTimeLeft.enabled = false;
            activeTime = 0f;
        }
    }
}
