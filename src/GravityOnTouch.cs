/*
 * While no power-up is active, gives the player the configured gravity scale during a screen touch
 * before death or the goal, and scale 1 otherwise.
 */
using UnityEngine;

public class GravityOnTouch : MonoBehaviour
{
    public Rigidbody2D RigidPlayer;
    public float gravityscale;

    void Update()
    {
        if(!FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled && !wechselPowerUp.wechselPowerUpEnabled && !TeleportationPowerUp.teleportationPowerUpEnabled && !ForcePowerUp.ForcePowerUpEnabled)
        {
            if (ZoomCamera.touchScreen && !Dead.isDead && !Goal.reached)
            {
                RigidPlayer.gravityScale = gravityscale;
            }
            else
            {
                RigidPlayer.gravityScale = 1;
            }
        }
    }
}
