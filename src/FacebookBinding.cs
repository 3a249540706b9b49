using UnityEngine;

/// <summary>
/// Facebook session for the store panel. A login registers the player on the game server, which
/// then checks the invite bonus; the friends picked in an app request are recorded there.
/// </summary>
public class FacebookBinding : MonoBehaviour {

	void Start()
	{
		FB.Init(OnInitComplete);
	}

	void OnInitComplete()
	{
		Debug.Log("FB Init, logged in: " + FB.IsLoggedIn);
	}

	internal void CallFBLogin()
	{
		FB.Login("email", LoginCallback);
	}

	void LoginCallback(FBResult result)
	{
		if (result.Error != null)
		{
			Debug.Log("FB Login Error: " + result.Error);
		}
		else if (FB.IsLoggedIn)
		{
			Game.fbId = FB.UserId;
			WebServicesController.instance.RegisterMe(Game.fbId);
		}
	}

	internal void CallFBLogout()
	{
		FB.Logout();
	}

	internal void CallAppRequestAsFriendSelector()
	{
		FB.AppRequest("Come and grow with me!", "Invite Friends", AppRequestCallback);
	}

	void AppRequestCallback(FBResult result)
	{
		if (result.Error != null)
		{
			Debug.Log("FB AppRequest Error: " + result.Error);
		}
		else
		{
			WebServicesController.instance.RecordInvitedFriend(result.Text);
		}
	}
}
