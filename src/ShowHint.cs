/*
 * Plays the current level's hint video from Resources once the hint is unlocked. Preparation does
 * not have to finish inside startVideo, so the method sets sollStarten, and Update plays the clip
 * as soon as it is prepared.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
public class ShowHint : MonoBehaviour
{
    bool sollStarten;
    int levelNummer;
    string hoheLevelNummer;
    public GameObject PlayButton;
    void Start()
    {
        sollStarten = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(sollStarten)
        {
            if(!GetComponent<VideoPlayer>().isPlaying)//If the video isn't started yet
            {
                // Polls until preparation finishes, then clears the flag so that Play is called
                // only once.
                if(GetComponent<VideoPlayer>().isPrepared)
                {
                    sollStarten = false;
                    GetComponent<VideoPlayer>().Play();//To play the Video, here
                }
                
            }
        }

        //Für die Playbutton
        if((PlayerPrefs.GetInt("AdWatchedForHint" + Hint.levelNummer) != 1 && !PlayerPrefsX.GetBool("AllHintsAvailable")) || GetComponent<VideoPlayer>().isPlaying)
        {
            // The button stays hidden while the hint is locked or while the video is playing.
            PlayButton.SetActive(false);
        }
        else
        {
            PlayButton.SetActive(true);
        }
    }
    public void startVideo()
    {
        GetComponent<VideoPlayer>().clip = ( Resources.Load("HintVideos/ControlSolutionLevel" + Hint.levelNummer) as VideoClip);
        sollStarten = true;
        GetComponent<VideoPlayer>().Prepare();
        // If the clip is already prepared it plays now; otherwise Update starts it later.
        if(GetComponent<VideoPlayer>().isPrepared)
        {
            GetComponent<VideoPlayer>().Play();
        }

        PlayButton.SetActive(false);
       
    }
    public void stopVideo()
    {
        PlayButton.SetActive(true);
        GetComponent<VideoPlayer>().Stop();
    }
    public void back()
    {
        SceneManager.LoadScene(PlayerPrefs.GetString("LastLevel"));
    }
}
