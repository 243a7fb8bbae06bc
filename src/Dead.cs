/*
 * Detects the player touching this object's collider, then freezes the player and ends all
 * power-ups. After 1.5 seconds it either resets the player in the Tutorial scene or reloads the
 * current level. The static isDead flag is the death state that Goal, Following and GravityOnTouch
 * read each frame. einmal and velZero make the hit handling run once per death, and all three
 * flags and the timer are cleared together once the respawn runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Dead : MonoBehaviour
{
    public static bool isDead;
    /// <summary>
    /// Static, so every Dead instance shares it; Start clears it together with einmal so a reloaded
    /// scene begins with no hit handled.
    /// </summary>
    private static bool velZero = false;
    public List<GameObject> objects;
    public GameObject Player;
    public GameObject continueAfterDeathCollider;
    BoxCollider2D colContinue;
    Collider2D colPlayer;
    Collider2D colDead;
    float zeit;
    static bool einmal;
    List<Vector2> positions = new List<Vector2>(0);
    List<float> rotations = new List<float>(0);
    List<Vector3> scales = new List<Vector3>(0);

    // Use this for initialization
    void Start()
    {
        foreach (GameObject obj in objects)
        {
            positions.Add(new Vector2(obj.GetComponent<Rigidbody2D>().position.x, obj.GetComponent<Rigidbody2D>().position.y));
            rotations.Add(obj.GetComponent<Rigidbody2D>().rotation);
            scales.Add(obj.GetComponent<Transform>().localScale);
        }
        colDead = GetComponent<Collider2D>();
        colContinue = continueAfterDeathCollider.GetComponent<BoxCollider2D>();
        velZero = false;
        einmal = false;
        Player.GetComponent<Rigidbody2D>().gravityScale = 1;
    }

    // Update is called once per frame
    void Update()
    {

        // The player's active collider depends on the Flappy Bird power-up: the polygon while it
        // is on, the circle otherwise, so the touch test below uses whichever shape is in play.
        if (FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled)
        {
            colPlayer = Player.GetComponent<PolygonCollider2D>();
        }
        else 
        {
            colPlayer = Player.GetComponent<CircleCollider2D>();
            if (isDead)
            {
                // Keeps the circle collider a trigger for the whole death, including when the
                // death began while the polygon collider was in use.
                colPlayer.isTrigger = true;
            }
        }

        if (colPlayer.IsTouching(colDead) && !einmal)
        {
            if(!velZero)
            {
                Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                TeleportationPowerUp.teleportationPowerUpEnabled = false;
                FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled = false;
                ForcePowerUp.ForcePowerUpEnabled = false;
                wechselPowerUp.wechselPowerUpEnabled = false;
                velZero = true;
            }

            // Plays the death sound when SoundEffectsOn is true or when SoundEffectsOnEingestellt
            // is not true.
            if (PlayerPrefsX.GetBool("SoundEffectsOn") || !PlayerPrefsX.GetBool("SoundEffectsOnEingestellt"))
            {
                GetComponent<AudioSource>().Play();
            }
            colPlayer.isTrigger = true;
            isDead = true;

            einmal = true;
        }

        if (isDead)
        {
            zeit += Time.deltaTime;
        }

        // Example: at 60 frames per second zeit passes 1.5 after about 90 frames of being dead.
        if (zeit >= 1.5f && isDead)
        {
            ZoomCamera.touchScreen = false;
            if (SceneManager.GetActiveScene().name == "Tutorial")
            {
                Player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                Player.GetComponent<Transform>().transform.position = new Vector3(-10.93f, 4.59f, 0);
                foreach (GameObject line in GameObject.FindGameObjectsWithTag("Line"))
                {
                    Destroy(line);
                }
            }
            else
            {
                foreach (GameObject music in GameObject.FindGameObjectsWithTag("music"))
                {
                    music.GetComponent<AudioSource>().volume = 1;
                }

                ShowTime.time = 0;
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                isDead = false;
                ZoomCamera.touchScreen = false;
                // Goal.Start in the reloaded scene sets reached back to false.
                Goal.reached = true;
            }
            colPlayer.isTrigger = false;
            isDead = false;
            velZero = false;
            einmal = false;
            zeit = 0;
        }
    }
}
