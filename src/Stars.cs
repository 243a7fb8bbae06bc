/*
 * Colors the three star sprites of one level button from saved progress, reading the level number
 * from the Text on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stars : MonoBehaviour {
    public SpriteRenderer starCompleted;
    public SpriteRenderer starTime;
    public SpriteRenderer starStrokes;
    Text levelNumber;

    // Use this for initialization
    void Start () {
        levelNumber = this.GetComponent<Text>();

        // Example: text 7 reads Level7Strokes; a value of 1 gives the gold color 236, 210, 0
        // scaled to 0–1, and any other value resets the star. Time and Completed follow the same
        // pattern.
        if(PlayerPrefs.GetInt("Level" + levelNumber.text + "Strokes") == 1)
        {
            starStrokes.color = new Color(236 / 255f, 210 / 255f, 0);
        }
        if (PlayerPrefs.GetInt("Level" + levelNumber.text + "Strokes") != 1)
        {
            starStrokes.color = new Color(255, 255, 255);
        }


        if (PlayerPrefs.GetInt("Level" + levelNumber.text + "Time") == 1)
        {
            starTime.color = new Color(236 / 255f, 210 / 255f, 0);
        }
        if (PlayerPrefs.GetInt("Level" + levelNumber.text + "Time") != 1)
        {
            starTime.color = new Color(255, 255, 255);
        }

        if (PlayerPrefs.GetInt("Level" + levelNumber.text + "Completed") == 1)
        {
            starCompleted.color = new Color(236 / 255f, 210 / 255f, 0);
        }
        if (PlayerPrefs.GetInt("Level" + levelNumber.text + "Completed") != 1)
        {
            starCompleted.color = new Color(255, 255, 255);
        }
    }
}
