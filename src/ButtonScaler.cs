/*
 * Enlarges a button by a factor of 1.1 in x and y when it is pressed and shrinks it back when it
 * is released or the touch leaves it. The scaled flag pairs each grow with at most one shrink.
 * There are two sets of entry points: OnTouchDown, OnTouchUp and OnTouchExit, and the public
 * ButtonAnimation and ButtonOnTouchUp. Both sets share the same flag, so a grow started by one set
 * can be undone by the other.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonScaler : MonoBehaviour
{
    /// <summary>
    /// True between a grow and the shrink that undoes it; a release or exit while it is false
    /// leaves the scale alone.
    /// </summary>
    bool scaled;
    // Start is called before the first frame update
    void Start()
    {
        scaled = false;
        
    }

    /// <summary>
    /// The flag does not guard this method. Two presses with no release between them grow the
    /// button twice, from 1 to 1.21, and one release then brings it back only to 1.1.
    /// </summary>
    void OnTouchDown()
    {
        if(GetComponent<Transform>() != null)
        {
            // A RectTransform is also the Transform, so one press scales it once, by 1.1; z is
            // always set to 0.
            GetComponent<Transform>().localScale = new Vector3(GetComponent<RectTransform>().localScale.x * 1.1f, GetComponent<RectTransform>().localScale.y * 1.1f,GetComponent<RectTransform>().localScale.z * 0);
        }
        else if(GetComponent<RectTransform>() != null)
        {
            GetComponent<RectTransform>().localScale = new Vector3(GetComponent<RectTransform>().localScale.x * 1.1f, GetComponent<RectTransform>().localScale.y * 1.1f, GetComponent<RectTransform>().localScale.z * 0);
        }
        
        scaled=true;
    }
    /// <summary>
    /// The flag is cleared before shrinking, so a second release, or an exit after the release,
    /// finds it false and does nothing.
    /// </summary>
    void OnTouchUp()
    {
        if(scaled)
        {
            scaled=false;
            // Mirrors the press: the division by 1.1 returns the scale to its value before the
            // press, up to float rounding.
            if(GetComponent<Transform>() != null)
        {
            GetComponent<Transform>().localScale = new Vector3(GetComponent<RectTransform>().localScale.x / 1.1f, GetComponent<RectTransform>().localScale.y / 1.1f,GetComponent<RectTransform>().localScale.z * 0);
        }
        else if(GetComponent<RectTransform>() != null)
        {
            GetComponent<RectTransform>().localScale = new Vector3(GetComponent<RectTransform>().localScale.x / 1.1f, GetComponent<RectTransform>().localScale.y / 1.1f, GetComponent<RectTransform>().localScale.z * 0);
        }
        }
        
    }
    /// <summary>
    /// Performs the same undo as OnTouchUp, so leaving the button after a press restores its size.
    /// Whichever of the two runs first clears the flag, and the other then does nothing.
    /// </summary>
    void OnTouchExit()
    {
        if(scaled)
        {
            scaled=false;
            if(GetComponent<Transform>() != null)
        {
            GetComponent<Transform>().localScale = new Vector3(GetComponent<RectTransform>().localScale.x / 1.1f, GetComponent<RectTransform>().localScale.y / 1.1f,GetComponent<RectTransform>().localScale.z * 0);
        }
        else if(GetComponent<RectTransform>() != null)
        {
            GetComponent<RectTransform>().localScale = new Vector3(GetComponent<RectTransform>().localScale.x / 1.1f, GetComponent<RectTransform>().localScale.y / 1.1f, GetComponent<RectTransform>().localScale.z * 0);
        }
        }
    }
    /// <summary>
    /// Public counterpart of OnTouchDown, with the same 1.1 grow plus logging. It sets the flag, so
    /// ButtonOnTouchUp, OnTouchUp or OnTouchExit can undo it.
    /// </summary>
    public void ButtonAnimation()
    {
        Debug.Log("berührt");
        if (GetComponent<Transform>() != null)
        {
            GetComponent<Transform>().localScale = new Vector3(GetComponent<RectTransform>().localScale.x * 1.1f, GetComponent<RectTransform>().localScale.y * 1.1f, GetComponent<RectTransform>().localScale.z * 0);
        }
        else if (GetComponent<RectTransform>() != null)
        {
            Debug.Log("Scaled");
            GetComponent<RectTransform>().localScale = new Vector3(GetComponent<RectTransform>().localScale.x * 1.1f, GetComponent<RectTransform>().localScale.y * 1.1f, GetComponent<RectTransform>().localScale.z * 0);
        }

        scaled = true;
    }
    /// <summary>
    /// Public counterpart of OnTouchUp. It divides x and y by 1.1 only while a grow is pending, for
    /// example from 1.1 back to 1.0.
    /// </summary>
    public void ButtonOnTouchUp()
    {
        if (scaled)
        {
            scaled = false;
            if (GetComponent<Transform>() != null)
            {
                GetComponent<Transform>().localScale = new Vector3(GetComponent<RectTransform>().localScale.x / 1.1f, GetComponent<RectTransform>().localScale.y / 1.1f, GetComponent<RectTransform>().localScale.z * 0);
            }
            else if (GetComponent<RectTransform>() != null)
            {
                GetComponent<RectTransform>().localScale = new Vector3(GetComponent<RectTransform>().localScale.x / 1.1f, GetComponent<RectTransform>().localScale.y / 1.1f, GetComponent<RectTransform>().localScale.z * 0);
            }
        }
    }
  
}
