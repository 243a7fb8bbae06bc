/*
 * Every frame, reads the stored "LastLevel" preference and sets up the completion screen.
 * "Level16" gets the mastery text, an enabled Animator and a hidden next-level button. Any other
 * level gets "Completed" and a visible button.
 */
using UnityEngine.UI;
using UnityEngine;

public class completedStar : MonoBehaviour
{
    public Text txt;
    public GameObject nextLevel;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //detect last level
        if (PlayerPrefs.GetString("LastLevel") == "Level16") {
            txt.text = "You mastered all previous Levels!";
            // Both branches apply the same tint. Only the text, the Animator and the button
            // differ.
            GetComponent<SpriteRenderer>().color = new Color(236 / 255f, 210 / 255f, 0); 
            GetComponent<Animator>().enabled = true;
            //next level button ausblenden
            nextLevel.SetActive(false);

        } 
        //alle normalen Level
        else {
            GetComponent<SpriteRenderer>().color = new Color(236 / 255f, 210 / 255f, 0);
            txt.text = "Completed";
            nextLevel.SetActive(true);
        }
    }
}
