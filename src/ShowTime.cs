using UnityEngine;
using UnityEngine.UI;

public class ShowTime : MonoBehaviour
{
    public float maxTimeForThisLevel;
    public static float time, maxTime = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        maxTime = maxTimeForThisLevel;

        // The timer stops at the goal; it never resets here, so the static value carries over
        // until ShowTime.time is set to 0.
        if (!Goal.reached)
        {
            time += Time.deltaTime;
            // Shown to two decimals, e.g. 12.3456 appears as 12.35.
            GetComponent<Text>().text = "" + System.Math.Round(time, 2);
        }
    }
}
