/*
 * Gates each level's hint behind a rewarded Unity Ads video or a global unlock. getLevelNummer
 * parses the level number from 'LastLevel', and it is kept in the static levelNummer, which
 * ShowHint also uses to build the 'AdWatchedForHint' key.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Hint : MonoBehaviour
{
    public static int levelNummer;
    public static bool showHintScreen;
    public GameObject adScreen;

    private void Awake()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

    }

    void Start()
    {
        levelNummer = getLevelNummer();
    }

    // Update is called once per frame
    void Update()
    {

        if(showHintScreen)
        {
            adScreen.SetActive(true);
        }
        else
        {
            adScreen.SetActive(false);
        }
        // This check runs last, so it decides the screen's state each frame. With
        // 'AllHintsAvailable', the level's key is also written.
        if(PlayerPrefsX.GetBool("AllHintsAvailable") || PlayerPrefs.GetInt("AdWatchedForHint" + levelNummer) == 1)
        {
            PlayerPrefs.SetInt("AdWatchedForHint" + levelNummer, 1);
            adScreen.SetActive(false);
        }
        else
        {
            adScreen.SetActive(true);
        }
    }
    public void showAd()
    {
        
        // If the rewarded placement is not ready, nothing is shown and nothing changes.
        if(Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions(){resultCallback = HandleAdResult});
        }
    }
    void HandleAdResult(ShowResult result)
    {
        switch(result)
        {
            // Only a finished video unlocks the hint.
            case ShowResult.Finished:
                PlayerPrefs.SetInt("AdWatchedForHint" + levelNummer,1);
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }
    public void unloadAdvertScreen()
    {
        showHintScreen = false;
    }
    public static int getLevelNummer()
    {
        if(PlayerPrefs.GetString("LastLevel") == string.Empty)
        {
            PlayerPrefs.SetString("LastLevel", "Level1"); 
        }
        string number = string.Empty + PlayerPrefs.GetString("LastLevel")[5];
        int nummer = 0;
        if(PlayerPrefs.GetString("LastLevel").Length > 6)
        {
            for(int i = 7; i <= PlayerPrefs.GetString("LastLevel").Length; i++)
            {
                number += PlayerPrefs.GetString("LastLevel")[i - 1];
            }
            for(int i = 0; i < number.Length; i++)
            {
                // 48 is the character code of '0'. For 'Level12', the digits '12' give 10*1 + 1*2
                // = 12.
                nummer += (int)Mathf.Pow(10,number.Length - 1 - i) * (number[i] - 48);
            }
        }
        else
        {
            nummer = PlayerPrefs.GetString("LastLevel")[5] - 48;
        }
        return nummer;
    }
}
