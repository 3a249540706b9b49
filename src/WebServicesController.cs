/*
 * Talks to the game server through form POSTs made with Unity's WWW class. Each request runs as a
 * coroutine that logs the response or the error. Registration chains into a bonus check, which
 * doubles the earning multiplier when the server reports 'true' for a joined friend. Other calls
 * record invited friends, save the device token, and create or cancel a push notification for it.
 * Start records the platform as Game.deviceType, which the notification requests send along.
 */
using UnityEngine;
using System.Collections;
using MiniJSON;

public class WebServicesController : MonoBehaviour {
	
	#region Front Url Strings
	const string	registerUrl     =  "https://game-server.example/api/new-user";
	const string  	bonusUrl        =  "https://game-server.example/api/get-Friend-By-User-Id";
	#endregion

	#region Back Url Strings
	internal string registerFriendUrl = "https://game-server.example/api/add-Friend-By-Facebook-Id";
	internal string saveDeviceTokenUrl = "https://game-server.example/api/save-Device-Token";
    internal string createNotificationUrl = "https://game-server.example/api/bucket-Full-Notification";
    internal string cancelNotificationUrl = "https://game-server.example/api/cancel-Push-Notification";
	#endregion
	
	internal static WebServicesController instance;
	
	/// <summary>
	/// Comma-joined friend ids built by RecordInvitedFriend; cleared on each call.
	/// </summary>
	string _friendArray;
	
	void Awake()
	{
		instance = this;
	}
	
	#region Initialization
	void Start () {
		if(Application.platform==RuntimePlatform.Android){
			Game.deviceType = "android";
		}
		else if(Application.platform==RuntimePlatform.IPhonePlayer){
			Game.deviceType = "iphone";
		}
		else{
			Game.deviceType = "unknown";
		}
	}
    #endregion

    #region Check For Invitee's Data
    /// <summary>
    /// Entry point for the bonus lookup; the server is queried with the given Facebook id as
    /// 'userId'.
    /// </summary>
    void CheckForBonus(string fbId)
    {
		DebugConsole.Log("Checking Bonus");
        StartCoroutine(_CheckForBonus(fbId));
    }

    IEnumerator _CheckForBonus(string fbId)
    {
        WWWForm form = new WWWForm();
        form.AddField("userId", fbId);

        WWW upload = new WWW(bonusUrl, form);

        // Yielding the WWW suspends the coroutine until the request finishes or fails.
        yield return upload;

        if (upload.error != null)
        {
            Debug.Log("Error In Upload" + upload.error);
        }
        else
        {
            Debug.Log("Upload: " + upload.text);
		DebugConsole.Log("Check Bonus: "+upload.text);
            DecodeBonusInfo(upload.text);
        }
    }
	
    /// <summary>
    /// Expects a JSON object with a 'result' entry. Only the exact string 'true' counts; any other
    /// result leaves the multiplier unchanged. The doubled multiplier is not saved here.
    /// </summary>
    void DecodeBonusInfo(string uploadText)
    {
        var dict = Json.Deserialize(uploadText) as IDictionary;

        if (dict["result"] != null)
        {
            if (dict["result"] as string == "true")
            {
                DebugConsole.Log("Friend Joined");                
                Game.rateMultiple *= 2;
            }
            else
			DebugConsole.Log("Friend Not Joined");
        }
    }
    #endregion

    #region Register Me
    internal void RegisterMe(string fbId)
    {
		DebugConsole.Log("Registering Me");
        StartCoroutine(_RegisterMe(fbId));
    }

    IEnumerator _RegisterMe(string fbId)
    {
        WWWForm form = new WWWForm();
        form.AddField("facebookId", fbId);

        WWW upload = new WWW(registerUrl, form);

        yield return upload;

        if (upload.error != null)
        {
            Debug.Log("Error In register Upload");
        }
        else
        {
            Debug.Log("Upload: " + upload.text);
		DebugConsole.Log("Registering Succcessful");
			// The bonus check runs only after registration succeeds, and it uses Game.fbId rather
			// than the id passed to this coroutine.
			CheckForBonus(Game.fbId);
        }
    }
    #endregion

    #region Friends Invited
    //			...... WebService Being Called
    internal void RecordInvitedFriend(string resultText) {
		DebugConsole.Log(resultText);
        var dict = Json.Deserialize(resultText) as IDictionary;
        Debug.Log(dict["request"]);

        var list = dict["to"] as IList;

        Debug.Log(dict["to"]);
        _friendArray = ""; // reassign
        if (list.Count > 0)
        {
            for (int j = 0; j < list.Count; j++)
            {
                Debug.Log(list[j]);
                _friendArray += list[j].ToString();
                // The comma goes only between ids, never after the last one.
                if (j + 1 < list.Count)
                {
                    _friendArray += ",";
                }
            }
        }

        Debug.Log("Recording Friends Array" + _friendArray);
        StartCoroutine(_RecordInvitedFriend(Game.fbId, _friendArray));
    }

    IEnumerator _RecordInvitedFriend(string fbID, string friendArray)
    {
        WWWForm webForm = new WWWForm();
        webForm.AddField("userId", fbID);
        webForm.AddField("friendIds", friendArray);
        WWW upload = new WWW(registerFriendUrl, webForm);
        yield return upload;
        if (upload.error != null)
        {
            Debug.Log("Error: " + upload.error);
        }
        else
        {
            Debug.Log("Upload: " + upload.text);
        }
		// Logs the response text even when the request failed.
		DebugConsole.Log(upload.text);
    }
    #endregion
	
	#region Token Save On Server
    /// <summary>
    /// Posts only the token; the platform is not sent with it.
    /// </summary>
    internal void SaveDeviceToken(string deviceToken)
    {
        StartCoroutine(_SaveDeviceToken(deviceToken));
    }

	IEnumerator _SaveDeviceToken(string deviceToken)
	{
		WWWForm webForm = new WWWForm();
		webForm.AddField("deviceToken", deviceToken);
		
		WWW upload = new WWW(saveDeviceTokenUrl, webForm);
		
		yield return upload;
		
		if (upload.error != null)
		{
			Debug.Log(upload.error);
		}
		else
		{
			Debug.Log("Upload: " + upload.text);
		}
				DebugConsole.Log("Upload: "+upload.text);
	}

    #endregion

    #region Creating Notification
    /// <summary>
    /// The duration is sent as a decimal string under 'timeDuration', together with the stored
    /// token, the platform and a fixed message text.
    /// </summary>
    internal void CreateNotification(long duration)
    {
				DebugConsole.Log("Creating Notification");
				DebugConsole.Log(Game.deviceToken);
				DebugConsole.Log(Game.deviceType);
				DebugConsole.Log(duration.ToString());
    	StartCoroutine(_CreateNotification(Game.deviceToken,Game.deviceType,duration.ToString()));
    }

	IEnumerator _CreateNotification(string deviceToken, string deviceType, string duration)
	{
		DebugConsole.Log("Creating Notification1");
		WWWForm webForm = new WWWForm();
		webForm.AddField("deviceType", deviceType);
		webForm.AddField("deviceToken", deviceToken);
		webForm.AddField("timeDuration", duration);
		webForm.AddField("message", "Hello This Is a test Push");
	
		WWW upload = new WWW(createNotificationUrl, webForm);
		
		DebugConsole.Log("Creating Notification2");
		yield return upload;
		DebugConsole.Log("Creating Notification3");
		
		if (upload.error != null)
		{
			Debug.Log(upload.error);
		}
		else
		{
			Debug.Log(upload.text);
		}
		DebugConsole.Log("Notification Created");
				DebugConsole.Log(upload.text);
	}
	
	/// <summary>
	/// Unlike creation, the token here is passed in by the caller; the platform still comes from
	/// Game.deviceType.
	/// </summary>
	internal void CancelNotification(string deviceToken)
    {
    	StartCoroutine(_CancelNotification(deviceToken,Game.deviceType));
    }

	IEnumerator _CancelNotification(string deviceToken, string deviceType)
	{
		WWWForm webForm = new WWWForm();
		webForm.AddField("deviceType", deviceType);
		webForm.AddField("deviceToken", deviceToken);
		
		WWW upload = new WWW(cancelNotificationUrl, webForm);
		
		yield return upload;
		
		if (upload.error != null)
		{
			Debug.Log(upload.error);
		}
		else
		{
			Debug.Log(upload.text);
		}
	}
    #endregion
	
	void OnGUI()
	{
		
	}
}
