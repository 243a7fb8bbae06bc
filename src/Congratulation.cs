/*
 * Drives the level-complete screen: it shows which level was finished, recounts stars across all
 * 16 levels from PlayerPrefs, saves the totals and reports star achievements. Every frame it moves
 * itself to the player's position. restart and loadNextLevel restore normal play (camera touch
 * flag, gravity, music volume, time scale and the static timer) before loading a level named from
 * 'LastLevel'.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
public class Congratulation : MonoBehaviour
{
    public Text CompletedLevel;
    int anzahlSterne, anzahlLevel, anzahlLevelMitDreiSternen;
    // Start is called before the first frame update
    void Start()
    {
        // 'LastLevel' holds a name such as 'Level12'. Index 5 is the first digit and the loop
        // appends index 6 onward, giving 'You completed Level 12'.
        CompletedLevel.text = "You completed Level " + PlayerPrefs.GetString("LastLevel")[5];
        if (PlayerPrefs.GetString("LastLevel").Length > 6)
        {
            for (int i = 7; i <= PlayerPrefs.GetString("LastLevel").Length; i++)
            {
                CompletedLevel.text += PlayerPrefs.GetString("LastLevel")[i - 1];
            }
        }

        anzahlLevel = 16;
        anzahlSterne = 0;
        anzahlLevelMitDreiSternen = 0;
        // Each level yields up to three stars, one for each of its Completed, Time and Strokes
        // flags that equals 1. Sixteen levels therefore give at most 48 stars.
        for (int i = 1; i <= anzahlLevel; i++)
        {
            if (PlayerPrefs.GetInt("Level" + i + "Completed") == 1)
            {
                anzahlSterne += 1;
            }
            if (PlayerPrefs.GetInt("Level" + i + "Time") == 1)
            {
                anzahlSterne += 1;
            }
            if (PlayerPrefs.GetInt("Level" + i + "Strokes") == 1)
            {
                anzahlSterne += 1;
            }
            if (PlayerPrefs.GetInt("Level" + i + "Completed") == 1 && PlayerPrefs.GetInt("Level" + i + "Time") == 1 && PlayerPrefs.GetInt("Level" + i + "Strokes") == 1)
            {
                anzahlLevelMitDreiSternen += 1;
            }
            // These values are saved and reported inside the loop with running totals, so the
            // values written after the last level are the final ones.
            PlayerPrefs.SetInt("anzahlSterneGesamt", anzahlSterne);
            PlayerPrefs.SetInt("anzahlLevelMitDreiSternen", anzahlLevelMitDreiSternen);
            checkStarsAchievements(anzahlSterne, anzahlLevelMitDreiSternen);
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>().position;
    }
    public void restart()
    {
        // Music volume goes back to 1 because musicCongrats lowered it to 0.2. Gravity and time
        // scale are returned to normal play.
        ZoomCamera.touchScreen = false;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().gravityScale = 1f;
        GameObject[] music = GameObject.FindGameObjectsWithTag("music");
        foreach (GameObject obj in music)
        {
            obj.GetComponent<AudioSource>().volume = 1;
        }
        SceneManager.LoadScene(PlayerPrefs.GetString("LastLevel"));
        Time.timeScale = 1f;
        // ShowTime.time is static and keeps its value across scene loads, so it is zeroed for the
        // new run.
        ShowTime.time = 0;
    }
    public void loadNextLevel()
    {
        ZoomCamera.touchScreen = false;
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().gravityScale = 1f;
        GameObject[] music = GameObject.FindGameObjectsWithTag("music");
        foreach (GameObject obj in music)
        {
            obj.GetComponent<AudioSource>().volume = 1;
        }
        // Parses the digits after the five-character prefix. For example, 'Level9' gives 9 + 1 =
        // 10, which marks 'Level10Tried' and loads 'Level10'.
        int num = int.Parse(PlayerPrefs.GetString("LastLevel").Substring(5, PlayerPrefs.GetString("LastLevel").Length - 5)) + 1;
        PlayerPrefs.SetInt("Level" + num + "Tried", 1);
        SceneManager.LoadScene(PlayerPrefs.GetString("LastLevel").Substring(0, 5) + num);
        ShowTime.time = 0;
        Time.timeScale = 1f;
    }
    /// <summary>
    /// While the user is signed in, reports 100% for each threshold reached: 18 or 48 total stars,
    /// and 1, 6 or 16 perfect levels.
    /// </summary>
    void checkStarsAchievements(int anzahlSterneInsgesamt, int anzahlPerfekteLevel)
    {
        if (Social.localUser.authenticated)
        {
            if (anzahlSterneInsgesamt >= 18)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_STARS_18", 100.0, (bool success) =>
                {
                });
            }
            if (anzahlSterneInsgesamt >= 48)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_STARS_48", 100.0, (bool success) =>
                {
                });
            }
            if (anzahlPerfekteLevel >= 1)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_PERFECT_1", 100.0, (bool success) =>
                {
                });
            }
            if (anzahlPerfekteLevel >= 6)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_PERFECT_6", 100.0, (bool success) =>
                {
                });
            }
            if (anzahlPerfekteLevel >= 16)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_PERFECT_16", 100.0, (bool success) =>
                {
                });
            }
        }
    }
}
