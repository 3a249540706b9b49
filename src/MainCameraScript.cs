using UnityEngine;

public class MainCameraScript : MonoBehaviour {

	public BoxCollider inputBlocker;
	internal static MainCameraScript instance;
	
	void Awake()
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		inputBlocker.enabled = false;
		inputBlocker.renderer.enabled = false;
	}
	
	/// <summary>
	/// Blocker is turned on
	/// Called to avoid any double Input
	/// </summary>
	internal void DisableEnableInput()
	{
		DisableInput();
		Invoke("EnableInput",0.4f);
	}
	
	internal void DisableInput()
	{
		inputBlocker.enabled = true;
	}
	
	internal void EnableInput()
	{
		inputBlocker.enabled = false;
	}
	
	/// <summary>
	/// Shows the blocker's renderer as a fader and keeps input blocked until FadeOutFader.
	/// </summary>
	internal void FadeInFader()
	{
		DisableInput();
		inputBlocker.renderer.enabled = true;
	}
	
	internal void FadeOutFader()
	{
		EnableInput();
		inputBlocker.renderer.enabled = false;
	}
}
