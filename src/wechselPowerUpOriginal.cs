/*
 * Player-side version of the switch power-up. When any object tagged "wechselPowerUp" touches this
 * object, it turns off the other power-up flags, sets gravityScale 2 and velocity (5, 0), moves
 * the pickup away and makes "Line" colliders triggers. Its static flag is separate from
 * wechselPowerUp's. The timer belongs to each instance and counts up to PowerUpTime while the
 * countdown text's font size pulses.
 */
using UnityEngine.UI;
using UnityEngine;

public class wechselPowerUpOriginal : MonoBehaviour
{
    bool up;
    bool clicked;
    public float PowerUpTime;

    public static bool wechselPowerUpEnabled;
    public Text textTimeLeft;
    private float activeTime;

    void Start()
    {
        wechselPowerUpEnabled = false;
        activeTime = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        GameObject[] powers = GameObject.FindGameObjectsWithTag("wechselPowerUp");
        foreach (GameObject Power in powers)
        {
            if (GetComponent<Collider2D>().IsTouching(Power.GetComponent<Collider2D>()))
            {
                TeleportationPowerUp.teleportationPowerUpEnabled = false;
                FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled = false;
                ForcePowerUp.ForcePowerUpEnabled = false;


                // Gravity stays on at double strength here rather than being switched off.
                GetComponent<Rigidbody2D>().gravityScale = 2;
                GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
                Power.GetComponent<Transform>().position = new Vector3(0, 1000, 0);
                wechselPowerUpEnabled = true;
                activeTime = 0f;
                //Ball weiterlaufen wenn man Stein Berührt
                foreach (var Line in GameObject.FindGameObjectsWithTag("Line"))
                {
                    Line.GetComponent<Collider2D>().isTrigger = true;
                }
            }
        }

        //if Ball Hin- und Herwippt 

        if (GetComponent<Rigidbody2D>().velocity.x < 5f && wechselPowerUpEnabled == true && !Dead.isDead)
        {

            GetComponent<Rigidbody2D>().AddForce(new Vector2(3f, 0f));


        }


        //Zeitzaehler neu: ActiveTime wird erhoeht bei jedem Frame

        if (wechselPowerUpEnabled)
        {
            activeTime += Time.deltaTime;
            //Zeitanzeige
            textTimeLeft.enabled = true;
            textTimeLeft.text = string.Format("{0:F2}", System.Math.Round(PowerUpTime - activeTime, 2));
            // The font size is 200 + 30*sin(Time.time / d), where d is the remaining fraction plus
            // 0.25. As time runs out, d falls from 1.25 to 0.25, so the pulse gets five times
            // faster while the size stays between about 170 and 230.
            textTimeLeft.GetComponent<UnityEngine.UI.Text>().fontSize =(int) (200 + 30f*Mathf.Sin(Time.time / ( (PowerUpTime-activeTime)/PowerUpTime+0.25f)));
        }
        else
        {
            activeTime = 0f;
        }

        // This check runs before the expiry below. On the frame the timer runs out, the text stays
        // visible, and it is hidden on the next frame if no power-up is on.
        if (!wechselPowerUpEnabled && !FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled && !TeleportationPowerUp.teleportationPowerUpEnabled && !ForcePowerUp.ForcePowerUpEnabled)
        {
            //zeitzaehler ausblenden
            textTimeLeft.enabled = false;
            //zeitzaehler zurücksetzen
            activeTime = 0f;
        }

        // Expiry restores gravity 1 and solid lines. Hiding textTimeLeft is left to the check
        // above.
        if (activeTime >= PowerUpTime)
        {
            //powerup zu ende, alle Bedinungen ausschalten
            wechselPowerUpEnabled = false;
            //zeitzaehler zuruecksetzen
            activeTime = 0f;
            GetComponent<Rigidbody2D>().gravityScale = 1;
            foreach (var Line in GameObject.FindGameObjectsWithTag("Line"))
            {
                Line.GetComponent<Collider2D>().isTrigger = false;
            }
        }
    }


}
