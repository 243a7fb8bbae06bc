/*
 * Watches for the player reaching this goal collider, then stops the player in place and records
 * progress. A normal level marks its completion key and overlays the Congratulations scene; the
 * Tutorial marks itself done and opens Levels. Each frame it also publishes the main camera's
 * position and size in static fields. While the static reached flag is set, it pins the player
 * every frame until the scene changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Goal : MonoBehaviour
{
    public static Vector3 camPos;
    public static float camSize;
    public GameObject Player;
    public Camera mainCam;
    public static bool reached;
    Collider2D colPlayer;
    BoxCollider2D colGoal;
    Vector3 reachedPos;

    private void Awake()
    {
        // A finished tutorial is not replayed: opening it again redirects to Home.
        if (PlayerPrefs.GetInt("TutorialCompleted") == 1)
        {
            if (SceneManager.GetActiveScene().name == "Tutorial")
            {
                SceneManager.LoadScene("Home");
            }
        }
        // The level being played, for Music, Hint and ShowHint; Update stores it again at the goal.
        if (SceneManager.GetActiveScene().name != "Tutorial")
        {
            PlayerPrefs.SetString("LastLevel", SceneManager.GetActiveScene().name);
        }
    }
    // Use this for initialization
    void Start()
    {
        colGoal = GetComponent<BoxCollider2D>();
        reached = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!Dead.isDead)
        {
            if (FlappyBirdPowerUpPlayer.FlappyBirdPowerUpEnabled)
            {
                colPlayer = Player.GetComponent<PolygonCollider2D>();
            }
            else
            {
                colPlayer = Player.GetComponent<CircleCollider2D>();
            }

            camPos = mainCam.transform.position;
            camSize = mainCam.GetComponent<Camera>().orthographicSize;

            if (reached && !Dead.isDead)
            {
                Player.GetComponent<Transform>().rotation = Quaternion.identity;
                Player.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0, 0);
                Player.GetComponent<Rigidbody2D>().gravityScale = 0;
                Player.GetComponent<Collider2D>().enabled = false;
                // reachedPos stays at zero until the goal is touched, so a reached flag set from
                // elsewhere, as Dead does before reloading, locks the player without moving it.
                if (reachedPos != new Vector3(0, 0, 0))
                {
                    Player.transform.position = reachedPos;
                }
            }

            if (colGoal.IsTouching(colPlayer) && !reached && !Dead.isDead)
            {
                FlappyBirdPowerUpPlayer.die();
                TeleportationPowerUp.teleportationPowerUpEnabled = false;
                ForcePowerUp.ForcePowerUpEnabled = false;
                wechselPowerUp.wechselPowerUpEnabled = false;
                reachedPos = Player.transform.position;
                reached = true;
                

                if (SceneManager.GetActiveScene().name != "Tutorial")
                {
                    PlayerPrefs.SetString("LastLevel", SceneManager.GetActiveScene().name);
                    // The key is the scene name plus Completed, so a scene named Level3 writes
                    // Level3Completed, the key Stars and Unlock count for level 3.
                    PlayerPrefs.SetInt(PlayerPrefs.GetString("LastLevel") + "Completed", 1);

                    // Loaded additively so this level stays open under the overlay and the lock
                    // above keeps running.
                    SceneManager.LoadScene("Congratulations", LoadSceneMode.Additive);
                }
                else
                {
                    PlayerPrefs.SetInt("TutorialCompleted", 1);
                    SceneManager.LoadScene("Levels");
                }

                
            }
        }
    }
}
