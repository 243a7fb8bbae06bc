/*
 * When OnTouchDown is called during the teleport power-up, the player's Rigidbody2D is placed at
 * the pointer's world position, with z dropped.
 */
using UnityEngine.UI;
using UnityEngine;

public class TeleportationPowerUpOnTouchDown : MonoBehaviour
{

    public GameObject Player;

    void Start()
    {
    }

    void Update()
    {

    }

    void OnTouchDown()
    {
        if (TeleportationPowerUp.teleportationPowerUpEnabled == true)
        {
            Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Player.GetComponent<Rigidbody2D>().position = mousePosition;
            //für Mobilgeräte
            if (Input.touchCount > 0)
            {
                Touch touch = Input.touches[0];
                Vector2 touchPosition = Camera.main.ScreenToWorldPoint(touch.position);
                Player.GetComponent<Rigidbody2D>().position = touchPosition;
            }
        }
    }
}
