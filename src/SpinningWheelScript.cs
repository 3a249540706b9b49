/*
 * Runs the bonus wheel. StartRotation spends a spin ticket, saves and picks a random speed. Update
 * then turns the wheel each frame and, after the first second, slows it by 2 per frame until speed
 * reaches zero. The final z angle picks one of eight 45° sectors, and that sector's bonus is
 * applied to the shared Game balance or earning multiplier and saved.
 */
using UnityEngine;

public class SpinningWheelScript : MonoBehaviour {
	
	public bool startRotation = false;
	
	internal static SpinningWheelScript instance; 

	[Range(100,500)]
	public int speed = 200;
	
	float time;
	
	void Awake()
	{
		instance = this;
	}
	
	/// <summary>
	/// Does nothing while a spin is running, so repeated taps can't spend extra tickets.
	/// </summary>
	internal void StartRotation()
	{
		if(!startRotation)
		{
			if(Game.spinTickets>0)
			{
				Game.spinTickets--;
				Game.SaveGameSettings();						
				GamePlayGUIController.instance.UpdateTicketValue();
				
				speed = Random.Range(300,450);
				startRotation = true;				
			}
			else{	
				NotificationManager.instance.CallNotification("NO TICKETS...");
			}
		}
	}
	

	
	void Update () {
		
		if(startRotation)
		{
			time+=Time.deltaTime;
			// The wheel turns at full speed for the first second and only then slows. A start
			// speed of 300 takes 150 more frames to stop. An odd start speed steps past zero to
			// -1, which the <= check below still catches.
			if(time>1)
			{
				if(speed>0)
				{
					speed-=2;					
				}
			}
			
			if(speed<=0)
			{				
				time=0;
				startRotation = false;				
				print(transform.eulerAngles.z);
				// The angle is truncated to whole degrees: 100.7° becomes 100, and 100/45 = 2
				// selects sector 2.
				AddBonus((int)GetResult((int)transform.eulerAngles.z));
			}
			transform.Rotate(new Vector3(0,0,1)*Time.deltaTime*speed*2);
		}
	}
	
	
    WeedMoneyConstants.SpinningWheelValues GetResult (int angle)
    {
    	print("Angle: "+angle);
		// A landing exactly on a sector boundary is nudged back 10° (0 wraps to 350), so the result
		// is read from one sector rather than split between two.
		if (Mathf.Abs(angle%45)==0) 
		{
			Debug.LogError("In the middle");
			float ang = transform.eulerAngles.z;
			ang-=10;
			iTween.RotateTo(gameObject,iTween.Hash("z",ang,"time",0.2f));
			angle=(angle+350)%360;
		}
		MainCameraScript.instance.EnableInput();
		print((WeedMoneyConstants.SpinningWheelValues)(angle/45));
		return (WeedMoneyConstants.SpinningWheelValues)(angle/45);
	}
	
	/// <summary>
	/// Bonuses that change the balance also refresh the GUI. Cases 5 and 7 multiply by 15 before
	/// dividing by 10 to apply 1.5 times the balance.
	/// </summary>
	void AddBonus (int _bonusID) {
		Debug.Log("Before Bonus Rate: "+Game.rateMultiple+" Bal: "+Game.totalBal);
		switch(_bonusID) {
			case 0: 
				Game.rateMultiple*=2;	
				NotificationManager.instance.CallNotification("DOUBLE EARNING");
				break;
			case 1: 
				Game.totalBal*=2;
				GamePlayGUIController.instance.UpdateTotalBal();
				NotificationManager.instance.CallNotification("DOUBLE CASH");
				break;
			case 2: 
				Game.rateMultiple*=1.5f;
				NotificationManager.instance.CallNotification("HALF EARNING");
				break;
			case 3: 
				Game.totalBal*=5;				
				GamePlayGUIController.instance.UpdateTotalBal();
				NotificationManager.instance.CallNotification("MEGA CASH");
				break;
			case 4: 
				Game.rateMultiple*=5;		
				NotificationManager.instance.CallNotification("MEGA EARNING");	
				break;
			case 5: Game.totalBal = Game.totalBal*15/10;				
				GamePlayGUIController.instance.UpdateTotalBal();
				NotificationManager.instance.CallNotification("HALF CASH");
				break;
			case 6: 
				Game.rateMultiple*=1.5f;			
				NotificationManager.instance.CallNotification("HALF EARNING");
				break;
			case 7:	Game.totalBal = Game.totalBal*15/10;			
				GamePlayGUIController.instance.UpdateTotalBal();
				NotificationManager.instance.CallNotification("HALF CASH");
				break;
			default: Debug.LogWarning("No Bonus Defined for id: "+_bonusID);
				break;
		}
		Debug.Log("After Bounus Rate: "+Game.rateMultiple+" Current Bal: "+Game.totalBal);
		
		Game.SaveGameSettings();
	}
}
