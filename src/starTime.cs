/*
 * Awards the time star on a level's result screen by comparing ShowTime.time with ShowTime.maxTime
 * once, saving the result in PlayerPrefs and reporting the time to a per-level leaderboard. For
 * levels other than Level16 the limit text is rewritten every frame while the star check runs
 * once; Level16 gets a fixed message and the star unconditionally.
 */
using UnityEngine;
using UnityEngine.UI;


using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class starTime : MonoBehaviour {

	public Text txt;
	/// <summary>
	/// Latch set after the first pass so the comparison, save and report happen once per instance.
	/// </summary>
	private bool einmal;
	
	void Start()
	{
		einmal = false;
	}

	void Update () {
		
		if(PlayerPrefs.GetString("LastLevel") != "Level16")
		{
			txt.text = "in " + ShowTime.maxTime + " seconds";

			if(!einmal)
			{
				// Finishing exactly at the limit still earns the star.
				if(ShowTime.time <= ShowTime.maxTime)
				{
					GetComponent<SpriteRenderer>().color = new Color(236 / 255f, 210 / 255f, 0);
				
					GetComponent<Animator>().enabled = true;
				
					// Stores 1 under the level name plus Time, e.g. Level3Time.
					PlayerPrefs.SetInt(PlayerPrefs.GetString("LastLevel")+"Time", 1);
				}
				else 
				{
					GetComponent<SpriteRenderer>().color = new Color(255, 255, 255);
				
					GetComponent<Animator>().enabled = false;
				}
			
				// Sent whether or not the star was earned.
				setTimeForLeaderboard(Hint.getLevelNummer(), Mathf.Abs(ShowTime.time));
				
				einmal = true;
			}
		}
		else if(!einmal)
		{
			einmal = true;
			txt.text = "You are a nice guy:)";
			GetComponent<SpriteRenderer>().color = new Color(236 / 255f, 210 / 255f, 0);
				
			GetComponent<Animator>().enabled = true;
				
			PlayerPrefs.SetInt(PlayerPrefs.GetString("LastLevel")+"Time", 1);
			
			setTimeForLeaderboard(Hint.getLevelNummer(), Mathf.Abs(ShowTime.time));
		}
		
		
	}
	
	private void setTimeForLeaderboard(int levelNumber, float time)
	{
        // Only sent while signed in; level numbers outside 1 to 16 are ignored and results are not
        // checked.
        if (Social.localUser.authenticated)
        {
            if (levelNumber == 1)
            {
                // Seconds become an integer score by scaling and truncating, e.g. 12.34567 s gives
                // 123456; scaled values stay within int only up to about 214748 s.
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_1", success =>{});

            }
            else if (levelNumber == 2)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_2", success =>{});
            }
            else if (levelNumber == 3)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_3", success =>{});
            }
            else if (levelNumber == 4)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_4", success =>{});
            }
            else if (levelNumber == 5)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_5", success =>{});
            }
            else if (levelNumber == 6)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_6", success =>{});
            }
            else if (levelNumber == 7)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_7", success =>{});
            }
            else if (levelNumber == 8)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_8", success =>{});
            }
            else if (levelNumber == 9)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_9", success =>{});
            }
            else if (levelNumber == 10)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_10", success =>{});
            }
            else if (levelNumber == 11)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_11", success =>{});
            }
            else if (levelNumber == 12)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_12", success =>{});
            }
            else if (levelNumber == 13)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_13", success =>{});
            }
            else if (levelNumber == 14)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_14", success =>{});
            }
            else if (levelNumber == 15)
            {
                Social.ReportScore((int)(time * 10000), "TIME_LEADERBOARD_ID_LEVEL_15", success =>{});
            }
            else if (levelNumber == 16)
            {
                // Level 16 scales by 1000 instead, so 12.34567 s gives 12345.
                Social.ReportScore((int)(time * 1000), "TIME_LEADERBOARD_ID_LEVEL_16", success =>{});
            }
        }
	}
}
