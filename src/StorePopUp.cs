/*
 * Drives the store popup's buttons. Start polls every 0.1 s until the scroll list has created its
 * 'Mover' child. It then stops polling, binds each cloned item's 'Btn' to a method here by name,
 * and caches the sound and Facebook labels. Purchase handlers apply the reward directly when
 * isTesting is set, or hand off to the in-app script otherwise, and then save. Every handler plays
 * the tap sound first.
 */
using UnityEngine;

public class StorePopUp : MonoBehaviour {
	internal static StorePopUp instance;
	public UIScrollList shopList;
	public CommonInAppScript inAppScript;
	
	public FacebookBinding fbScript;
	
	/// <summary>
	/// When true, purchase buttons grant their reward immediately instead of going through the
	/// in-app purchase script.
	/// </summary>
	public bool isTesting;
		
	/// <summary>
	/// Container the scroll list creates for its items; it is null until CheckScrollList finds it.
	/// </summary>
	Transform mover;
	
	GameObject  fiveTickets;
	GameObject  twentyTickets;
	GameObject	sound;
	GameObject  cashBlast;
	GameObject  doubleCash;
	GameObject  doubleEarning;
	GameObject	facebook;
	GameObject	inviteFriends;
	GameObject  reset;
	GameObject  rateThisApp;
	
	/// <summary>
	/// These labels are found in AssignValuesToBtn and stay null until the list is built.
	/// UpdateFacebookTabMsg, which is called from outside, relies on that binding having already
	/// run.
	/// </summary>
	SpriteText  soundText;
	SpriteText  facebookText;
	
	
	// Use this for initialization
	void Awake () {
		instance = this;		  
	}
	
	void Start () {
		// The list items are created at runtime, so binding waits until they exist.
		InvokeRepeating("CheckScrollList",0.1f,0.1f);
	}
	
	internal void InviteFriends () {
		SoundFXManager.instance.PlayBtnTapSound();
                if(FB.IsLoggedIn) {
                    fbScript.CallAppRequestAsFriendSelector();
                }
                else{
                    fbScript.CallFBLogin();
                }
	}
	
	/// <summary>
	/// The label names the action the next tap will perform, so turning sound off sets it to 'SOUND
	/// ON'. The new state goes into Game.isSoundON but is not saved here.
	/// </summary>
	internal void SoundBtnClicked()
	{		
		SoundFXManager.instance.PlayBtnTapSound();
		if(Game.isSoundON)
		{
			Debug.Log("Changing Sound State"+Game.isSoundON);
			SoundFXManager.instance.SoundOFF();
			Game.isSoundON = false;
			soundText.Text = "SOUND ON";
		}
		else{
			Debug.Log("Changing Sound State"+Game.isSoundON);
			SoundFXManager.instance.SoundON();
			Game.isSoundON = true;
			soundText.Text = "SOUND OFF";
		}
		
	}
	
	internal void ResetBtnClicked()
	{
		Debug.Log("Resetting The Game");
		SoundFXManager.instance.PlayBtnTapSound();
		Game.Reset();
	}
	
	/// <summary>
	/// TransitionManager calls this before the store opens, so the label matches the current login
	/// state.
	/// </summary>
	internal void UpdateFacebookTabMsg()
	{
		if(FB.IsLoggedIn)
			facebookText.Text = "LOGOUT";
		else
			facebookText.Text = "LOGIN";
	}
	
	internal void FacebookLoginBtnClicked()
	{		
		SoundFXManager.instance.PlayBtnTapSound();
                Debug.Log("Loging Status:");
                if(FB.IsLoggedIn) {
                    fbScript.CallFBLogout();
                    // The label is set right away on logout. On login it is left for
                    // UpdateFacebookTabMsg to refresh the next time the store opens.
                    facebookText.Text = "LOGIN";
                }
                else {
                    fbScript.CallFBLogin();
                }
	}
	
	/// <summary>
	/// This handler is bound by name through UIButton.methodToInvoke, so it can stay private. It
	/// opens the app's store page.
	/// </summary>
	void RateThisAppClicked()
	{
		Debug.Log("RateThisApp");
		SoundFXManager.instance.PlayBtnTapSound();
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.growgame");		
	}
	
	//	--------------------  InApp Stuff -----------------------
	
	internal void DoubleCash()
	{
		SoundFXManager.instance.PlayBtnTapSound();
		if(isTesting)
		{
			// In testing mode the balance is doubled at once. On the real path the reward is left
			// to the in-app script. Both paths save immediately.
			Game.totalBal*=(ScottGarland.BigInteger)2;      
		}
		else
		{
			inAppScript.DoubleCashBalanceClicked();
		}
		Game.SaveGameSettings();
	}
	
	internal void DoubleEarnings()
	{
		SoundFXManager.instance.PlayBtnTapSound();
		if(isTesting)
		{
			Game.rateMultiple*=2;      
		}
		else
		{
			inAppScript.DoubleEarningRateClicked();
		}
		Game.SaveGameSettings();
	}
	
	internal void CashBlast()
	{
		SoundFXManager.instance.PlayBtnTapSound();
		if(isTesting)
		{
			Debug.Log("Adding 420M: earlier: "+Game.totalBal+" Now: "+(Game.totalBal+(ScottGarland.BigInteger)420000000));
			Game.totalBal+=(ScottGarland.BigInteger)420000000;      
		}
		else
		{
			inAppScript.CashBlastClicked();
		}		
		Game.SaveGameSettings();
	}
	
	internal void FiveTickets()
	{
		SoundFXManager.instance.PlayBtnTapSound();
		if(isTesting)
		{
			Game.spinTickets+=5;      
		}
		else
		{
			inAppScript.FiveTicketsClicked();
		}
		Game.SaveGameSettings();
	}
	
	internal void TwentyTickets()
	{
		SoundFXManager.instance.PlayBtnTapSound();
		if(isTesting)
		{
			Game.spinTickets+=20;      
		}
		else
		{
			inAppScript.TwentyTicketsClicked();
		}
		Game.SaveGameSettings();
	}
	
	/// <summary>
	/// Returns quietly until the list has built 'Mover'. The repeating invoke is cancelled only
	/// once Mover exists, so the binding happens exactly once.
	/// </summary>
	void CheckScrollList()
	{
		if(shopList.transform.FindChild("Mover")==null)
		{
			return;
		}
		
		CancelInvoke("CheckScrollList");
		mover = shopList.transform.FindChild("Mover");

		AssignValuesToBtn();
	}
	
	/// <summary>
	/// Each item is looked up by its '(Clone)' name under Mover, and its child 'Btn' is pointed at
	/// a handler here by method name. The prefab names and the handler names must therefore stay in
	/// step.
	/// </summary>
	void  AssignValuesToBtn () 
	{
		fiveTickets = mover.FindChild("5Tickets(Clone)").gameObject;
		fiveTickets.transform.FindChild("Btn").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
		fiveTickets.transform.FindChild("Btn").GetComponent<UIButton>().methodToInvoke = "FiveTickets";
		
		twentyTickets = mover.FindChild("20Tickets(Clone)").gameObject;
		twentyTickets.transform.FindChild("Btn").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
		twentyTickets.transform.FindChild("Btn").GetComponent<UIButton>().methodToInvoke = "TwentyTickets";
		
		sound = mover.FindChild("Sound(Clone)").gameObject;
		sound.transform.FindChild("Btn").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
		sound.transform.FindChild("Btn").GetComponent<UIButton>().methodToInvoke = "SoundBtnClicked";
		
		cashBlast = mover.FindChild("CashBlast(Clone)").gameObject;
		cashBlast.transform.FindChild("Btn").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
		cashBlast.transform.FindChild("Btn").GetComponent<UIButton>().methodToInvoke = "CashBlast";
		
		doubleCash = mover.FindChild("DoubleCash(Clone)").gameObject;
		doubleCash.transform.FindChild("Btn").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
		doubleCash.transform.FindChild("Btn").GetComponent<UIButton>().methodToInvoke = "DoubleCash";
		
		doubleEarning = mover.FindChild("DoubleEarningRate(Clone)").gameObject;
		doubleEarning.transform.FindChild("Btn").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
		doubleEarning.transform.FindChild("Btn").GetComponent<UIButton>().methodToInvoke = "DoubleEarnings";
		
		facebook = mover.FindChild("Facebook(Clone)").gameObject;
		facebook.transform.FindChild("Btn").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
		facebook.transform.FindChild("Btn").GetComponent<UIButton>().methodToInvoke = "FacebookLoginBtnClicked";
		
		inviteFriends = mover.FindChild("InviteFriends(Clone)").gameObject;
		inviteFriends.transform.FindChild("Btn").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
		inviteFriends.transform.FindChild("Btn").GetComponent<UIButton>().methodToInvoke = "InviteFriends";
		
		reset = mover.FindChild("Reset(Clone)").gameObject;
		reset.transform.FindChild("Btn").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
		reset.transform.FindChild("Btn").GetComponent<UIButton>().methodToInvoke = "ResetBtnClicked";
		
		rateThisApp = mover.FindChild("RateThisApp(Clone)").gameObject;
		rateThisApp.transform.FindChild("Btn").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
		rateThisApp.transform.FindChild("Btn").GetComponent<UIButton>().methodToInvoke = "RateThisAppClicked";
		
		// Cached here so the sound and Facebook handlers can update their labels later.
		soundText = sound.transform.FindChild("text1").GetComponent<SpriteText>();
		facebookText = facebook.transform.FindChild("text1").GetComponent<SpriteText>();
	}
}
