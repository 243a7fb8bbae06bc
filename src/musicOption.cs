/*
 * Settings-screen toggles for music and sound effects that store choices in PlayerPrefsX and show
 * the gestrichenMusic or gestrichenSoundEffects object while each is off; Start restores that
 * view.
 */
using UnityEngine;

public class musicOption : MonoBehaviour {

	public GameObject gestrichenMusic;
	public GameObject gestrichenSoundEffects;
	
    public void setMusicOnOff()
    {
    	// Marks the music choice as made, which Music.Awake and Start read to stop treating music
    	// as on by default.
    	PlayerPrefsX.SetBool("MusikWurdeEingestellt", true);
  		
		GameObject[] obj = GameObject.FindGameObjectsWithTag("music");
		foreach(GameObject ob in obj)
		{
			// Flips each music-tagged source; unmuting also calls Play, and with several sources
			// MusicOn ends up matching the last one flipped.
			if( ob.GetComponent<AudioSource>().mute == true )
			{
				ob.GetComponent<AudioSource>().mute = false;
				ob.GetComponent<AudioSource>().Play();
				
        		gestrichenMusic.SetActive(false);
        		
				PlayerPrefsX.SetBool("MusicOn", true);
			}
			else
			{
				ob.GetComponent<AudioSource>().mute = true;
				
				gestrichenMusic.SetActive(true);
				
				PlayerPrefsX.SetBool("MusicOn", false);
			}
		}
    }
    
    public void setSoundEffectsOnOff()
    {
    	// An unset SoundEffectsOnEingestellt counts as on, so the first press turns effects off;
    	// the flag is set only after this check.
    	if (PlayerPrefsX.GetBool("SoundEffectsOn") || !PlayerPrefsX.GetBool("SoundEffectsOnEingestellt"))
		{
			//mute SoundEffects
			PlayerPrefsX.SetBool("SoundEffectsOn", false);
			gestrichenSoundEffects.SetActive(true);
		}
		else if(!PlayerPrefsX.GetBool("SoundEffectsOn") && PlayerPrefsX.GetBool("SoundEffectsOnEingestellt"))
		{
			PlayerPrefsX.SetBool("SoundEffectsOn", true);
        	gestrichenSoundEffects.SetActive(false);
		}

		PlayerPrefsX.SetBool("SoundEffectsOnEingestellt", true);
    }
    
    void Start()
    {
    	// With MusicOn false and no choice made yet, neither branch runs and the sources keep the
    	// mute state Music.Awake gave them.
    	if (PlayerPrefsX.GetBool("MusicOn"))
		{
			GameObject[] obj = GameObject.FindGameObjectsWithTag("music");
			foreach(GameObject ob in obj)
			{
				ob.GetComponent<AudioSource>().mute = false;
				
        		gestrichenMusic.SetActive(false);
			}
		}
		else if(PlayerPrefsX.GetBool("MusikWurdeEingestellt"))
		{
			GameObject[] obj = GameObject.FindGameObjectsWithTag("music");
			foreach(GameObject ob in obj)
			{
				ob.GetComponent<AudioSource>().mute = true;
				
				gestrichenMusic.SetActive(true);
				
				PlayerPrefsX.SetBool("MusicOn", false);
			}
		}
		
		
		if (!PlayerPrefsX.GetBool("SoundEffectsOn") && PlayerPrefsX.GetBool("SoundEffectsOnEingestellt"))
		{
        	gestrichenSoundEffects.SetActive(true);
		}
		else
		{
        	gestrichenSoundEffects.SetActive(false);
		}
    }
}
