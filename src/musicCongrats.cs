/*
 * Plays the congratulation sound once, if sound effects are allowed, after lowering every
 * 'music'-tagged source to 0.2.
 */
using UnityEngine;

public class musicCongrats : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if(!GetComponent<AudioSource>().isPlaying)
        {
            if(PlayerPrefsX.GetBool("SoundEffectsOn") || !PlayerPrefsX.GetBool("SoundEffectsOnEingestellt"))
            {
                GameObject[] musics = GameObject.FindGameObjectsWithTag("music");
                foreach (GameObject obj in musics)
                {
                    obj.GetComponent<AudioSource>().volume = 0.2f;
                }
                GetComponent<AudioSource>().Play();
            }
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // Once the sound has ended, each music volume still at or below 1 rises by 2 per second,
        // so 0.2 climbs back to about 1 in roughly 0.4 s.
        if(!GetComponent<AudioSource>().isPlaying)
        {
            if(PlayerPrefsX.GetBool("SoundEffectsOn") || !PlayerPrefsX.GetBool("SoundEffectsOnEingestellt"))
            {
                GameObject[] musics = GameObject.FindGameObjectsWithTag("music");
                foreach (GameObject obj in musics)
                {
                    if(obj.GetComponent<AudioSource>().volume <= 1)
                    {
                        obj.GetComponent<AudioSource>().volume += 2*Time.deltaTime;
                    }
                }
            }
            
        }
        
    }
}
