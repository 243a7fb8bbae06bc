/*
 * Moves this camera to follow the player, keeping the player left of centre by 0.8 times the
 * orthographic size and easing vertically only when the player strays far. Once Goal.reached is
 * set and the player is not dead, it instead eases both axes onto the player. goTo, goToPos and
 * goToYPos each close a fixed share of the remaining gap per physics step.
 */
using UnityEngine;

public class Following : MonoBehaviour
{
    public GameObject Player;
    private float faktorVerschiebungInYRichtung;

    // Use this for initialization
    void Start()
    {
        // Example: with orthographicSize 5 the camera starts 4 units right of the player, at
        // height 0.
        transform.position = new Vector3(Player.transform.position.x + 0.8f * GetComponent<Camera>().orthographicSize, 0, 0);
        faktorVerschiebungInYRichtung = 0.3f;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (Goal.reached && !Dead.isDead)
        {
            goToPos(Player.GetComponent<Transform>().position.x);
            goToYPos(Player.GetComponent<Transform>().position.y);
        }
        else
        {
            if (!ZoomCamera.touchScreen)
            {
                // Beyond 6 units from 0 the camera eases toward 0.3 of the player's height, so y
                // 10 gives a target of 3; while the screen is touched it holds its height.
                if (Mathf.Abs(Player.GetComponent<Transform>().position.y) >= 6)
                {
                    goTo(faktorVerschiebungInYRichtung * Player.GetComponent<Transform>().position.y);
                }
            }

            if (Mathf.Abs(Player.GetComponent<Transform>().position.y) < 6)
            {
                goTo(0);
            }

            
            // During teleportation x eases toward the offset position instead of snapping, so the
            // jump is not instant on screen.
            if(TeleportationPowerUp.teleportationPowerUpEnabled)
            {
                goToPos(Player.transform.position.x + 0.8f * GetComponent<Camera>().orthographicSize);
            }
            else
            {
                transform.position = new Vector3(Player.transform.position.x + 0.8f * GetComponent<Camera>().orthographicSize, transform.position.y, 0);
            }
        }
    }

    /// <summary>
    /// Inside FixedUpdate Time.deltaTime is the fixed step, so with a 0.02 step each call covers 4
    /// percent of the remaining gap and does not overshoot; goToPos and goToYPos use factor 5,
    /// which is 10 percent.
    /// </summary>
    void goTo(float height)
    {
        if(transform.position.y > height)
        {
            transform.position -= new Vector3(0, Time.deltaTime * 2 * Mathf.Abs(height - transform.position.y), 0);
        }
        if (transform.position.y < height)
        {
            transform.position += new Vector3(0, Time.deltaTime * 2 * Mathf.Abs(height - transform.position.y), 0);
        }
    }

    void goToPos(float xPos)
    {
        if(transform.position.x > xPos)
        {
            transform.position -= new Vector3(Time.deltaTime * 5 * Mathf.Abs(xPos - transform.position.x), 0, 0);
        }
        if(transform.position.x < xPos)
        {
            transform.position += new Vector3(Time.deltaTime * 5 * Mathf.Abs(xPos - transform.position.x), 0, 0);
        }
    }

    void goToYPos(float yPos)
    {
        if (transform.position.y > yPos)
        {
            transform.position -= new Vector3(0, Time.deltaTime * 5 * Mathf.Abs(yPos - transform.position.y), 0);
        }
        if (transform.position.y < yPos)
        {
            transform.position += new Vector3(0, Time.deltaTime * 5 * Mathf.Abs(yPos - transform.position.y), 0);
        }
    }
}
