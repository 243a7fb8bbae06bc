/*
 * Tracks collectible coins in PlayerPrefs under keys built from the level number and a per-level
 * coin number, so collected coins stay hidden across scene loads until a timed refresh clears the
 * keys. Start runs the refresh check (only in the coin whose computed number is 1) and then shows
 * or hides the coin according to its key. Update collects the coin when it touches the player's
 * collider, or the magnet collider while the magnet is on. On collection it adds to the balance
 * and the lifetime count, reports achievements, and then plays a shrink toward the player before
 * hiding the coin.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
public class Coin : MonoBehaviour
{
    Collider2D colCoin;
    public Collider2D colPlayer, magnetActivatedCollider;
    static CircleCollider2D circleColPlayer;
    /// <summary>
    /// Time of the last coin sound, shared by every coin. A sound plays only when more than 0.05 s
    /// have passed since then, so coins collected in the same frame produce one sound.
    /// </summary>
    static float zwischenZeit;
    static int anzahlCoins;
    public GameObject player;
    public int levelNumber;
    public int coinNumberFactor;
    public int coinNumber;
    /// <summary>
    /// Index of this coin within its level, computed as coinNumber + coinNumberFactor * 16. For
    /// example, coinNumber 3 with factor 2 gives 35 and the key 'Coin&lt;level&gt;_35'.
    /// </summary>
    int richtigeCoinNumber;
    /// <summary>
    /// Captured in Awake, before any animation, so the coin can be put back in place after the
    /// shrink.
    /// </summary>
    Vector3 originalPosition, originalScale;
    private static bool einmal;
    bool animationFinished;

    void Awake()
    {
        originalPosition = gameObject.GetComponent<RectTransform>().position;
        originalScale = gameObject.GetComponent<RectTransform>().localScale;
    }
    void Start()
    {
        colCoin = GetComponent<Collider2D>();
        anzahlCoins = GameObject.FindGameObjectsWithTag("GameController").Length;
        richtigeCoinNumber = coinNumber + coinNumberFactor * 16;

        // An empty 'oldDate' means no refresh timestamp has been saved yet, so both timestamps
        // start now.
        if (PlayerPrefs.GetString("oldDate") == string.Empty)
        {
            PlayerPrefsX.SetBool("Refreshed", true);
            PlayerPrefs.SetString("oldDate", System.DateTime.Now.ToString());
            PlayerPrefs.SetString("checkedTime", System.DateTime.Now.ToString());
        }
        // Unless 'refreshTimeSet' is true, the refresh interval is reset to 24 hours on every
        // Start.
        if(!PlayerPrefsX.GetBool("refreshTimeSet"))
        {
            PlayerPrefs.SetInt("refreshTime", 24);
        }
        bool coinsRefreshed = false;
        if (richtigeCoinNumber == 1) //checks Coins refreshtime
        {
            // The hours are converted to days: 1/24 * 24 = 1 day by default. Dates are written
            // with DateTime.ToString and read with DateTime.Parse, both of which use the current
            // culture.
            if (System.DateTime.Parse(PlayerPrefs.GetString("oldDate")).AddDays(1.0f / 24.0f * PlayerPrefs.GetInt("refreshTime")) <= System.DateTime.Now)
            {
                PlayerPrefsX.SetBool("Refreshed", true);
                PlayerPrefs.SetString("oldDate", System.DateTime.Now.ToString());
                PlayerPrefs.SetString("checkedTime", System.DateTime.Now.ToString());
                // Clears the collection keys for levels 0 to 16 and coin numbers 0 to 150, both
                // inclusive.
                for (int l = 0; l <= 16; l++)
                {
                    for (int m = 0; m <= 150; m++)
                    {
                        PlayerPrefsX.SetBool("Coin" + l + "_" + m, false);
                    }
                }
                coinsRefreshed = true;
            }
        }
        // If no refresh happened in this Start and at least one interval has passed since
        // 'checkedTime', 'Refreshed' is set to false. The right-hand side is the interval
        // expressed as a TimeSpan.
        if (!coinsRefreshed && System.DateTime.Now - System.DateTime.Parse(PlayerPrefs.GetString("checkedTime")) >= System.DateTime.Now.AddDays(1.0f / 24.0f * PlayerPrefs.GetInt("refreshTime")) - System.DateTime.Now)
        {
                PlayerPrefsX.SetBool("Refreshed", false);
        }
        animationFinished = false;
        if (PlayerPrefsX.GetBool("Coin" + levelNumber + "_" + richtigeCoinNumber))
        {
            gameObject.GetComponent<Collider2D>().enabled = false;
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
        else
        {
            gameObject.GetComponent<Collider2D>().enabled = true;
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefsX.GetBool("MagnetActivated"))
        {
            // Checking the key stops a coin from being counted again on later frames while it is
            // still touching.
            if (GetComponent<Collider2D>().IsTouching(magnetActivatedCollider) && !PlayerPrefsX.GetBool("Coin" + levelNumber + "_" + richtigeCoinNumber))
            {
                if (Time.time - zwischenZeit > 0.05f)
                {
                    if (PlayerPrefsX.GetBool("SoundEffectsOn") || !PlayerPrefsX.GetBool("SoundEffectsOnEingestellt"))
                    {
                        zwischenZeit = Time.time;
                        GetComponentInParent<AudioSource>().Play();
                    }

                }
                // Each collection adds 1 to the lifetime total used for achievements and 1 to the
                // spendable 'Coins' balance.
                PlayerPrefs.SetInt("InsgesamtCoinsCollected", PlayerPrefs.GetInt("InsgesamtCoinsCollected") + 1);
                checkCoinsAchievment(PlayerPrefs.GetInt("InsgesamtCoinsCollected"));
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1);
                PlayerPrefsX.SetBool("Coin" + levelNumber + "_" + richtigeCoinNumber, true);
            }
        }
        else if (colCoin.IsTouching(colPlayer) && !PlayerPrefsX.GetBool("Coin" + levelNumber + "_" + richtigeCoinNumber)) //Sets bool value for already collected coins (level number one is important to calculate the coin number)
        {
            if (Time.time - zwischenZeit > 0.05f)
            {
                if (PlayerPrefsX.GetBool("SoundEffectsOn") || !PlayerPrefsX.GetBool("SoundEffectsOnEingestellt"))
                {
                    zwischenZeit = Time.time;
                    GetComponentInParent<AudioSource>().Play();
                }

            }
            PlayerPrefs.SetInt("InsgesamtCoinsCollected", PlayerPrefs.GetInt("InsgesamtCoinsCollected") + 1);
            checkCoinsAchievment(PlayerPrefs.GetInt("InsgesamtCoinsCollected"));
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1);
            PlayerPrefsX.SetBool("Coin" + levelNumber + "_" + richtigeCoinNumber, true);
        }
        // A collected coin shrinks toward the player step by step, then is moved back, restored to
        // its original scale and hidden. This lets it reappear unchanged once its key is cleared.
        if (PlayerPrefsX.GetBool("Coin" + levelNumber + "_" + richtigeCoinNumber))
        {
            if (!animationFinished)
            {
                shrink(gameObject, player);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().position = originalPosition;
                gameObject.GetComponent<RectTransform>().localScale = originalScale;
                gameObject.GetComponent<Collider2D>().enabled = false;
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }


        }
        else
        {
            // Re-enables an uncollected coin every frame, so clearing its key makes it visible
            // again.
            gameObject.GetComponent<Collider2D>().enabled = true;
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }

    }
    void shrink(GameObject coin, GameObject Player)
    {
        //Shrink animation towards the player; the coin is kept so it can come back after refreshing
        RectTransform rt = coin.GetComponent<RectTransform>();
        // Each step moves the coin half of the remaining distance to the player and scales it by
        // 0.9. From scale 1, x first drops to 0.05 or below after 29 steps (0.9^29 ≈ 0.047).
        rt.position = rt.position + 0.5f * (Player.GetComponent<Transform>().position - coin.GetComponent<RectTransform>().position);
        rt.localScale = rt.localScale * 0.9f;
        if (coin.GetComponent<RectTransform>().localScale.x <= 0.05)
        {
            animationFinished = true;

        }
    }
    /// <summary>
    /// While the user is signed in, reports 100% progress for every threshold reached, on every
    /// collection. For example, a total of 120 reports the 50 and 100 achievements.
    /// </summary>
    void checkCoinsAchievment(int anzahlInsgesamtCoinsCollected)
    {
        if (Social.localUser.authenticated)
        {
            if (anzahlInsgesamtCoinsCollected >= 50)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_COINS_50", 100.0, (bool success) =>
                {
                });
            }
            if (anzahlInsgesamtCoinsCollected >= 100)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_COINS_100", 100.0, (bool success) =>
                {
                });
            }
            if (anzahlInsgesamtCoinsCollected >= 500)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_COINS_500", 100.0, (bool success) =>
                {
                });
            }
            if (anzahlInsgesamtCoinsCollected >= 1000)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_COINS_1000", 100.0, (bool success) =>
                {
                });
            }
            if (anzahlInsgesamtCoinsCollected >= 10000)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_COINS_10000", 100.0, (bool success) =>
                {
                });
            }
        }
    }
}
