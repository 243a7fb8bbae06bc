/*
 * Button handlers that open the Android share chooser with a fixed subject and body text, and open
 * the store listing for rating.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShareAndRate : MonoBehaviour {

    private string subject = "Download this game:) ";
    private string body = "Download this game:) \thttps://play.google.com/store/apps/details?id=com.MinoZa.LineControl";
	//When Android text sharing button is clicked
	public void OnAndroidTextSharingClick()
	{
		// Sharing runs as a coroutine so the intent is built after the current frame finishes
		// rendering.
		StartCoroutine( ShareAndroidText() );
	}

	//Activate custom share dialog box
	private IEnumerator ShareAndroidText()
	{
		yield return new WaitForEndOfFrame();

		// Builds an ACTION_SEND intent of type text/plain through the JNI bridge, filling
		// EXTRA_SUBJECT and EXTRA_TEXT from the two fields.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

		// The chooser is started from Unity's current activity, letting the user pick the
		// receiving app.
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
		
		currentActivity.Call("startActivity", jChooser);
	}
	
	//When iOS text sharing button is clicked
	public void OniOSTextSharingClick()
	{
	}
	
	public void RateUs()
	{
		UnityEngine.Application.OpenURL("market://details?id=com.MinoZa.LineControl");
	}
}
