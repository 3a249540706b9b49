using UnityEngine;

/// <summary>
/// Push notifications for the greenhouse: the device token is saved on the game server at start,
/// and the server schedules or cancels the full-bucket push.
/// </summary>
public class LocalPushAndroidBinding : MonoBehaviour {

	void Start()
	{
		Game.deviceToken = PushRegistration.DeviceToken();
		WebServicesController.instance.SaveDeviceToken(Game.deviceToken);
	}

	internal void CreateNotification(int sec)
	{
		WebServicesController.instance.CreateNotification(sec);
	}

	internal void CancelNotification()
	{
		WebServicesController.instance.CancelNotification(Game.deviceToken);
	}
}
