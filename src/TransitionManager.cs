/*
 * Opens and closes the game's popups. Each open handler runs only in the PLAYING state: it toggles
 * camera input, slides the shared popup panel forward, hides all five content objects through
 * Reset and then shows just its own. Each close handler re-enables input and slides the panel
 * back. The spin wheel has its own panel and sets the state to POPUP while it is shown, which
 * blocks the other open handlers until it closes.
 */
using UnityEngine;

public class TransitionManager : MonoBehaviour {
	
	public UIPanel popUp;
	public UIPanel spinWheelPanel;
	
	public GameObject strain;
	public GameObject equip;
	public GameObject invest;
	public GameObject store;
	public GameObject greenHouse;
	
	public static TransitionManager instance;
	
	GameObject currentActive;
	GameObject prevActive;
	
	void Awake()
	{
		instance = this;
		// Setting PLAYING in Awake makes the open handlers usable from the first frame.
		Game.gameState = Game.GAME_STATE.PLAYING;
	}
	
	void StrainBtnClicked () {
		if(Game.gameState==Game.GAME_STATE.PLAYING)
		{
			SoundFXManager.instance.PlayBtnTapSound();
			MainCameraScript.instance.DisableEnableInput();
			popUp.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
			Reset();
			strain.SetActive(true);	
		}
	}
	
	void CloseBtnStrainClicked () {
		SoundFXManager.instance.PlayBtnTapSound();
		MainCameraScript.instance.EnableInput();
		popUp.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
		
	}
	void EquipmentBtnClicked () {
		if(Game.gameState==Game.GAME_STATE.PLAYING)
		{
			SoundFXManager.instance.PlayBtnTapSound();
			MainCameraScript.instance.DisableEnableInput();
			popUp.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
			Reset();
			equip.SetActive(true);	
		}
	}
	
	void CloseBtnEquipClicked () {
		SoundFXManager.instance.PlayBtnTapSound();
		MainCameraScript.instance.EnableInput();
		popUp.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
	}
	
	void InvestBtnClicked () {
		if(Game.gameState==Game.GAME_STATE.PLAYING)
		{
			SoundFXManager.instance.PlayBtnTapSound();
			MainCameraScript.instance.DisableEnableInput();
			popUp.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
			Reset();
			invest.SetActive(true);	
		}
	}
	
	void CloseBtnInvestClicked () {
		SoundFXManager.instance.PlayBtnTapSound();
		MainCameraScript.instance.EnableInput();
		popUp.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
	}
	
	void StoreBtnClicked () {
		if(Game.gameState==Game.GAME_STATE.PLAYING)
		{
			SoundFXManager.instance.PlayBtnTapSound();		
			MainCameraScript.instance.DisableEnableInput();
			// Refreshes the login label before the panel appears, so it reflects the current
			// Facebook state.
			StorePopUp.instance.UpdateFacebookTabMsg();
			popUp.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
			Reset();
			store.SetActive(true);
		}
	}
	
	void CloseBtnStoreClicked () {
		SoundFXManager.instance.PlayBtnTapSound();	
		MainCameraScript.instance.EnableInput();
		popUp.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
	}
	
	void GreenhouseBtnClicked () {
		if(Game.gameState==Game.GAME_STATE.PLAYING)
		{			
			SoundFXManager.instance.PlayBtnTapSound();
			
			MainCameraScript.instance.DisableEnableInput();
			popUp.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
			Reset();
			greenHouse.SetActive(true);
		}
	}
	
	void CloseBtnGreenhouseClicked () {
		SoundFXManager.instance.PlayBtnTapSound();
		MainCameraScript.instance.EnableInput();
		popUp.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
	}
	
	//	-----------------  Spinning Wheel ---------------------
	
	internal void SpinningWheelCalled()
	{

		// While the wheel is shown, the POPUP state stops the open handlers above from running.
		Game.gameState = Game.GAME_STATE.POPUP;
		MainCameraScript.instance.DisableInput();
		spinWheelPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
	}
	
	void CloseBtnSpinningWheelClicked()
	{
		Game.gameState = Game.GAME_STATE.PLAYING;
		SoundFXManager.instance.PlayBtnTapSound();
		MainCameraScript.instance.EnableInput();
		spinWheelPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
	}
	
	/// <summary>
	/// Hides every content object so the shared popup shows only the one activated after this call.
	/// Each open handler calls it first.
	/// </summary>
	void Reset () {
		strain.SetActive(false);
		equip.SetActive(false);
		invest.SetActive(false);
		store.SetActive(false);
		greenHouse.SetActive(false);
	}
	
	void SpinBtnClicked () 
	{
		SoundFXManager.instance.PlayBtnTapSound();
		// Input is disabled for the spin; SpinningWheelScript.GetResult turns it back on when the
		// wheel stops.
		MainCameraScript.instance.DisableInput();
		SpinningWheelScript.instance.StartRotation();
	}
	
	//	---------  Called by other objects 
	
	void AddTicketClicked () {
		// Moves from the wheel straight to the store. It closes the wheel panel, restores PLAYING,
		// then opens the store the same way StoreBtnClicked does.
		MainCameraScript.instance.EnableInput();
		spinWheelPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
		
		Game.gameState = Game.GAME_STATE.PLAYING;
		Reset();
		store.SetActive(true);
		
		MainCameraScript.instance.DisableEnableInput();
		StorePopUp.instance.UpdateFacebookTabMsg();
		popUp.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
		
	}
		
	void CollectMoneyBtnClicked()	
	{
		SoundFXManager.instance.PlayBtnTapSound();
		// Collecting is delegated to GrowCenterScript; this handler only adds the tap sound.
		GrowCenterScript.instance.CollectMoney();
	}
}
