/*
 * Instance methods for UI buttons that forward to the static services methods; signOut forwards to
 * the sign-in/out toggle.
 */
using UnityEngine;

public class servicesFunctions : MonoBehaviour {

	public void SignInOut()
	{
		services.SignInOut();
	}
	
	public void ConnectToGoogleServices()
	{
		services.ConnectToGoogleServices();
	}
	
	public void ToAchievement()
	{
		services.ToAchievement();
	}
	
	public void ToLeaderboard()
	{
		services.ToLeaderboard();
	}
	
	public void signOut()
	{
		services.SignInOut();
	}
	
	public void signIn()
	{
		services.signIn();
	}

}
