/*
 * When OnTouchDown is called while the flappy-bird power-up flag is set and the player is not
 * dead, the player's vertical velocity becomes 9 and its horizontal speed is kept.
 */
using UnityEngine.UI;
using UnityEngine;

public class FlappyBirdPowerUp : MonoBehaviour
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
        if ((FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled == true) && (Dead.isDead == false))
        {
            Player.GetComponent<Rigidbody2D>().velocity = new Vector2(Player.GetComponent<Rigidbody2D>().velocity.x, 9);
        }
    }
}
