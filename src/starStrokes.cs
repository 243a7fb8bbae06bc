/*
 * Awards the line-count star on a level's result screen: on its first Update it compares
 * ShowStrokes.numberOfUsedStrokes with ShowStrokes.maxStrokes, tints and animates the star when
 * the limit is met, saves that in PlayerPrefs, and reports the stroke count to a per-level
 * leaderboard. Level16, read from the LastLevel preference, always gets the star and a fixed
 * message.
 */
using UnityEngine;
using UnityEngine.UI;


using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class starStrokes : MonoBehaviour {

	public Text txt;
	/// <summary>
	/// Latch so the check, save and leaderboard report run once per instance rather than every
	/// frame.
	/// </summary>
	private bool einmal;

	void Start()
	{
		einmal = false;
	}

	void Update () {
		
		if(PlayerPrefs.GetString("LastLevel") != "Level16" && !einmal)
		{
			einmal = true;
			txt.text = "max " + ShowStrokes.maxStrokes + " Lines";
			
			// A count equal to the limit still earns the star, e.g. 5 lines with a maximum of 5.
			if(ShowStrokes.numberOfUsedStrokes <= ShowStrokes.maxStrokes)
			{
				GetComponent<SpriteRenderer>().color = new Color(236 / 255f, 210 / 255f, 0);
				
				GetComponent<Animator>().enabled = true;
				
				// Key is the level name plus Strokes, e.g. Level3Strokes, set to 1 once earned and
				// never cleared here.
				PlayerPrefs.SetInt(PlayerPrefs.GetString("LastLevel")+"Strokes", 1);
			}
			else 
			{
				GetComponent<SpriteRenderer>().color = new Color(255, 255, 255);
				
				GetComponent<Animator>().enabled = false;
			}
			
			// Reported whether or not the star was earned; the count goes through Mathf.Abs before
			// sending.
			setStrokesForLeaderboard(Hint.getLevelNummer(), Mathf.Abs(ShowStrokes.numberOfUsedStrokes));
		}
		else if(!einmal)
		{
			einmal = true;
			txt.text = "You look good";
			GetComponent<SpriteRenderer>().color = new Color(236 / 255f, 210 / 255f, 0);
				
			GetComponent<Animator>().enabled = true;
				
			// Level16 saves the same key pattern, Level16Strokes, without any comparison.
			PlayerPrefs.SetInt(PlayerPrefs.GetString("LastLevel")+"Strokes", 1);
			
			setStrokesForLeaderboard(Hint.getLevelNummer(), Mathf.Abs(ShowStrokes.numberOfUsedStrokes));
		
		}
		
		
	}
	
	/// <summary>
	/// Raises a testLeaderboard counter, starting from 1 when it reads below 1, e.g. 0 becomes 1
	/// and 1 becomes 2, and shows it on this object's own Text rather than txt.
	/// </summary>
	public void setNumber()
	{
		if(PlayerPrefs.GetInt("testLeaderboard") < 1)
		{
			PlayerPrefs.SetInt("testLeaderboard", 1);
		}
		else 
		{
			PlayerPrefs.SetInt("testLeaderboard", (PlayerPrefs.GetInt("testLeaderboard") + 1));
		}
		
		GetComponent<Text>().text = "" + PlayerPrefs.GetInt("testLeaderboard");
	}
	
	public void setLeaderboard()
	{
		if(Social.localUser.authenticated)
		{
		}
	}
	

	
	private void setStrokesForLeaderboard(int levelNumber, int strokes)
	{
        if (Social.localUser.authenticated)
        {
            // Levels 1 to 16 each map to their own leaderboard; any other number, such as 0, is
            // ignored, as is every call while signed out. Results are not checked.
            switch (levelNumber)
            {
                case 1:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_1", success => {});  
                    break;
                case 2:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_2", success =>{});
                    break;
                case 3:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_3", success =>{});
                    break;
                case 4:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_4", success =>{});
                    break;
                case 5:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_5", success =>{});
                    break;
                case 6:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_6", success =>{});
                    break;
                case 7:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_7", success =>{});
                    break;
                case 8:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_8", success =>{});
                    break;
                case 9:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_9", success =>{});
                    break;
                case 10:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_10", success =>{});
                    break;
                case 11:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_11", success =>{});
                    break;
                case 12:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_12", success =>{});
                    break;
                case 13:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_13", success =>{});
                    break;
                case 14:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_14", success => {});
                    break;
                case 15:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_15", success =>{});
                    break;
                case 16:
                    Social.ReportScore(strokes, "STROKES_LEADERBOARD_ID_LEVEL_16", success =>{});
                    break;
                default:
                    break;
            }
        }
	}
	
}
