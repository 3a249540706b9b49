/*
 * Shows one message at a time: CallNotification slides the text to x -20, then out to x -30, and
 * Reset restores it about 3.1 seconds after the call. Calls made while a message is showing are
 * dropped, not queued.
 */
using UnityEngine;

public class NotificationManager : MonoBehaviour {

	public SpriteText notificaitonMsg;
	public MeshRenderer guiFader;
	GameObject go;
	Vector3 orgPos;
	internal static NotificationManager instance;
	bool isActive;
	
	void Awake()
	{
		instance = this;
		go = notificaitonMsg.gameObject;
		// The starting local position is saved so Reset can put the text back.
		orgPos = go.transform.localPosition;
	}
		
	internal void CallNotification(string _msg)
	{
		if(!isActive)
		{
			isActive = true;
			notificaitonMsg.Text = _msg;
			guiFader.enabled = true;
			CallNotificationPanel();
		}
	}
	
	void CallNotificationPanel()
	{
		
		iTween.MoveTo(go,iTween.Hash("x",-20,"easeType",iTween.EaseType.easeOutExpo,"time",1.5f));
		Invoke("RemoveNotificationPanel",1.5f);
	}
	
	void RemoveNotificationPanel()
	{
		iTween.MoveTo(go,iTween.Hash("x",-30,"easeType",iTween.EaseType.easeInExpo,"time",1.5f));
		Invoke("Reset",1.6f);
	}
	
	void Reset()
	{
		guiFader.enabled = false;
		Debug.Log("Resetting");
		go.transform.localPosition = orgPos;
		isActive = false;
	}
	
}
