/*
 * Keeps one music player alive across scene loads and picks its clip each frame: a per-level track
 * while any object tagged Finish exists, otherwise the home clip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Music : MonoBehaviour {
    
    bool einmal;
    public AudioClip home;
    
    public List<string> audioClipNames;

    void Awake()
    {
        einmal = false;
        
        // A second music-tagged object means a player already survives from an earlier scene, so
        // this copy removes itself before DontDestroyOnLoad.
        GameObject[] obj = GameObject.FindGameObjectsWithTag("music");
        if (obj.Length > 1)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        
        GetComponent<AudioSource>().Play();
        
        // Starts unmuted when MusicOn is true or MusikWurdeEingestellt reads false, so sound plays
        // until the player chooses otherwise.
        if((PlayerPrefsX.GetBool("MusicOn") || !PlayerPrefsX.GetBool("MusikWurdeEingestellt")) )
        {
            GetComponent<AudioSource>().mute = false;
        }
        else if(!PlayerPrefsX.GetBool("MusicOn") )
        {
            GetComponent<AudioSource>().mute = true;
        }
    }

    void Update()
    {
        if (GameObject.FindGameObjectsWithTag("Finish").Length > 0 )
        {	
            if(PlayerPrefsX.GetBool("MusicOn") || !PlayerPrefsX.GetBool("MusikWurdeEingestellt"))
            {
                // Level numbers start at 1, so level 3 loads the name at audioClipNames[2] from
                // Resources under Musik/.
                GetComponent<AudioSource>().clip = Resources.Load("Musik/" + audioClipNames[Hint.getLevelNummer()-1]) as AudioClip;

                if (!GetComponent<AudioSource>().isPlaying)
                {
                    GetComponent<AudioSource>().Play();
                }
            }
        }

        if (GetComponent<AudioSource>().clip != home && GameObject.FindGameObjectsWithTag("Finish").Length <= 0)
        {
            if(PlayerPrefsX.GetBool("MusicOn") || !PlayerPrefsX.GetBool("MusikWurdeEingestellt"))
            {
                GetComponent<AudioSource>().clip = home;
                GetComponent<AudioSource>().Play();
            }
        }
    }
}
