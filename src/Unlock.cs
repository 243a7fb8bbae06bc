/*
 * Counts earned stars across levels 1 to 50 when the scene starts. Once the count reaches
 * requiredStars it enables the button and hides the lock objects; otherwise it disables the button
 * and shows them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Unlock : MonoBehaviour
{
    public List<GameObject> unlock;
    public Image buttonImage;
    public Button button;
    public int requiredStars;
    private int anzahlSterne;
    public string PrefKey;
	// Use this for initialization
	void Start ()
    {
        anzahlSterne = 0;
        // Each level adds up to three, one for each of its Completed, Time and Strokes keys
        // holding 1, so the count runs 0 to 150; levels above 50 are not counted.
        for(int i = 1; i <= 50; i++)
        {
            if (PlayerPrefs.GetInt("Level" + i + "Completed") == 1)
            {
                anzahlSterne++;
            }
            if(PlayerPrefs.GetInt("Level" + i + "Time") == 1)
            {
                anzahlSterne++;
            }
            if(PlayerPrefs.GetInt("Level" + i + "Strokes") == 1)
            {
                anzahlSterne++;
            }
        }

        if (anzahlSterne >= requiredStars)
        {
            button.interactable = true;
            foreach (GameObject go in unlock)
            {
                go.SetActive(false);
            }
        }
        else
        {
            button.interactable = false;
            foreach (GameObject go in unlock)
            {
                go.SetActive(true);
            }
        }
	}
}
