using UnityEngine;
using UnityEngine.UI;

public class ShowStrokes : MonoBehaviour
{
    public int maxStrokesForThisLevel;
    public static int maxStrokes;
    public static int numberOfUsedStrokes;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Copied every frame so other scripts can read this level's limit from the static field.
        maxStrokes = maxStrokesForThisLevel;
        // The count freezes once the goal is reached, so the finished screen sees the final number
        // of lines.
        if (!Goal.reached)
        {
            // Each drawn line is an object tagged "Line", so the count equals the lines on screen.
            numberOfUsedStrokes = GameObject.FindGameObjectsWithTag("Line").Length;
            GetComponent<Text>().text = "Lines: " + numberOfUsedStrokes;
        }
    }
}
