/*
 * Activates Google Play Games as Unity's social platform once per process and offers static
 * sign-in, sign-out, leaderboard and achievement helpers. Every successful or failed
 * authentication stores its result in IsConnectedToGoogleServices and then calls
 * checkAchievements, which unlocks milestone achievements from totals saved in PlayerPrefs. Button
 * scripts reach these helpers through servicesFunctions.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class services : MonoBehaviour {
	
	public static bool IsConnectedToGoogleServices = false;
	bool test; 
	/// <summary>
	/// Static, so the guard in Start holds across scene reloads and new instances of this
	/// component.
	/// </summary>
	public static bool platformActivated;

	void Start () {
		if(!platformActivated)
		{
			Debug.Log("platformActivation");
			PlayGamesPlatform.DebugLogEnabled = true;
			// Default client configuration; InitializeInstance comes before Activate, which routes
			// the Social API calls below to Play Games.
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.
			Builder().Build();
			PlayGamesPlatform.InitializeInstance(config);
			PlayGamesPlatform.Activate();
			platformActivated = true;
			
			
			
		}
		
	}

	void Update () {
	
	}
	
	/// <summary>
	/// Toggles on the current authentication state, signing in when signed out and out otherwise.
	/// </summary>
	public static void SignInOut()
	{
		if(!Social.localUser.authenticated)
		{
			signIn();
		}
		else
		{
			signOut();
		}
	}
	
	public static void ConnectToGoogleServices()
	{
		// The callback runs when authentication finishes; success is recorded and achievements are
		// checked, which does nothing unless the user is authenticated.
		Social.localUser.Authenticate(success => {
			IsConnectedToGoogleServices = success;
			checkAchievements();
		});
	}
	
	//to Button
	public static void ToAchievement()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowAchievementsUI();
		}
		else
		{
			// Sign-in is only requested here, and the achievements UI call follows at once without
			// waiting for the callback.
			ConnectToGoogleServices();
			Social.ShowAchievementsUI();
		}
	}
	
	//to Button
	public static void ToLeaderboard()
	{
		if (Social.localUser.authenticated)
		{
			Social.ShowLeaderboardUI();
		}
		else
		{
			ConnectToGoogleServices();
			Social.ShowLeaderboardUI();
		}
	}
	
	//to Button
	public static void signOut()
	{
		PlayGamesPlatform.Instance.SignOut();
	}
	
	
	public static void checkAchievements()
	{
		// Totals are read even when signed out; missing keys read as 0 and unlock nothing.
		int anzahlSternegesammelt = PlayerPrefs.GetInt("anzahlSterneGesamt");
		int anzahlLevelMitDreiSternen = PlayerPrefs.GetInt("anzahlLevelMitDreiSternen");
		// Thresholds are checked independently and each report sets progress to 100, so 120 drawn
		// lines unlocks both the 10 and 100 line achievements; already unlocked ones are
		// re-reported on every check.
		if (Social.localUser.authenticated)
        {
            //All Stars
            if (anzahlSternegesammelt >= 18)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_STARS_18", 100, success => {});
            }
            if (anzahlSternegesammelt >= 48)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_STARS_48", 100, success => {});
            }


            //New Levels
            if (anzahlLevelMitDreiSternen >= 1)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LEVELS_1", 100, success => {});
            }
            if (anzahlLevelMitDreiSternen >= 6)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LEVELS_6", 100, success => {});
            }
            if (anzahlLevelMitDreiSternen >= 16)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LEVELS_16", 100, success => {});
            }

            //Lines
            int insgesamtLinienGezeichnet = PlayerPrefs.GetInt("InsgesamtLinienGezeichnet");
            if (insgesamtLinienGezeichnet >= 10)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LINES_10", 100, success => {});
            }
            if (insgesamtLinienGezeichnet >= 100)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LINES_100", 100, success => {});
            }
            if (insgesamtLinienGezeichnet >= 1000)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LINES_1000", 100, success => {});
            }
            if (insgesamtLinienGezeichnet >= 10000)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_LINES_10000", 100, success => {});
            }

            //Objects
            int objectsCollected = PlayerPrefs.GetInt("InsgesamtCoinsCollected");
            if (objectsCollected >= 50)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_OBJECTS_50", 100, success => {});
            }
            if (objectsCollected >= 100)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_OBJECTS_100", 100, success => {});
            }
            if (objectsCollected >= 500)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_OBJECTS_500", 100, success => {});
            }
            if (objectsCollected >= 1000)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_OBJECTS_1000", 100, success => {});
            }
            if (objectsCollected >= 10000)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_OBJECTS_10000", 100, success => {});
            }
        }
	}
	
	/// <summary>
	/// Same as ConnectToGoogleServices apart from the log line.
	/// </summary>
	public static void signIn()
	{
		Debug.Log("signIn");
		Social.localUser.Authenticate(success => {
			IsConnectedToGoogleServices = success;
			checkAchievements();
		});
	}
}
