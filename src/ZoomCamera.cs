using UnityEngine;

/// <summary>
/// On the main camera. touchScreen tells the other scripts whether the screen is held; while
/// ZoomActivated is on, a two-finger pinch changes the camera's orthographicSize.
/// </summary>
public class ZoomCamera : MonoBehaviour
{
    public static bool touchScreen;
    private float pinchDistance;

    void Start()
    {
        // Zoom stays on until the no-zoom perk has been chosen once in the shop.
        if (!PlayerPrefsX.GetBool("zoomActivatedOnce"))
        {
            PlayerPrefsX.SetBool("ZoomActivated", true);
        }
    }

    void Update()
    {
        touchScreen = Input.GetMouseButton(0) || Input.touchCount > 0;

        if (PlayerPrefsX.GetBool("ZoomActivated") && Input.touchCount == 2)
        {
            float distance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
            // Fingers moving apart zoom in, by the ratio of the old spread to the new one.
            if (pinchDistance > 0 && distance > 0)
            {
                GetComponent<Camera>().orthographicSize *= pinchDistance / distance;
            }
            pinchDistance = distance;
        }
        else
        {
            pinchDistance = 0;
        }
    }
}
