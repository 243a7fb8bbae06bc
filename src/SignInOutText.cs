/*
 * Each frame sets this object's Text to Sign out or Sign in to match the local user's
 * authentication, writing only on change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class SignInOutText : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	
		if(GetComponent<Text>().text != "Sign out" && Social.localUser.authenticated)
		{
			GetComponent<Text>().text = "Sign out";
		}
		
		if(GetComponent<Text>().text != "Sign in" && !Social.localUser.authenticated)
		{
			GetComponent<Text>().text = "Sign in";
		}
	}
}
