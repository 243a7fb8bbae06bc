/*
 * While the switch power-up is on and the player is alive, each OnTouchDown sets the player's
 * vertical velocity to +8 or -8 and keeps its horizontal speed.
 */
using UnityEngine.UI;
using UnityEngine;

public class WechselPowerUpTouchDown : MonoBehaviour
{

    public GameObject Player;
    bool up;

    void Start()
    {
        up = true;
    }

    void Update()
    {

    }

    void OnTouchDown()
    {
        if ((wechselPowerUp.wechselPowerUpEnabled == true) && (Dead.isDead == false))
        {
            // A falling player always gets +8. Otherwise up records the last push. With up true
            // (the start value) and vy 0, a tap gives -8 and the next tap gives +8.
            if (Player.GetComponent<Rigidbody2D>().velocity.y < 0 || up == false)
            {
                up = true;
                Player.GetComponent<Rigidbody2D>().velocity = new Vector2(Player.GetComponent<Rigidbody2D>().velocity.x, 8);
            }
            else if (up == true)
            {
                up = false;
                Player.GetComponent<Rigidbody2D>().velocity = new Vector2(Player.GetComponent<Rigidbody2D>().velocity.x, -8);
            }
        }
    }



}
