using UnityEngine;

/// <summary>
/// On the main camera. Sends OnTouchDown to the object whose collider is under the pointer or
/// finger when it goes down, OnTouchExit when the held pointer leaves it and OnTouchUp on release.
/// </summary>
public class TouchSender : MonoBehaviour
{
    private GameObject touched;
    private bool held;

    void Update()
    {
        bool holding = Input.GetMouseButton(0) || Input.touchCount > 0;
        Vector3 screenPoint = Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
        Collider2D under = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(screenPoint));
        GameObject now = under != null ? under.gameObject : null;

        if (holding && !held && now != null)
        {
            touched = now;
            touched.SendMessage("OnTouchDown", SendMessageOptions.DontRequireReceiver);
        }
        else if (holding && touched != null && now != touched)
        {
            touched.SendMessage("OnTouchExit", SendMessageOptions.DontRequireReceiver);
            touched = null;
        }
        else if (!holding && touched != null)
        {
            touched.SendMessage("OnTouchUp", SendMessageOptions.DontRequireReceiver);
            touched = null;
        }
        held = holding;
    }
}
