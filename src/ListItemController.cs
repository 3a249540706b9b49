/*
 * Builds the strain, equipment and investment shop lists from the shared WeedMoneyConstants tables
 * and the Game save arrays, and handles purchases from them. Start first replays saved levels into
 * the static tables, then creates one row per item and names it by its index so the selection
 * handlers can read the index back. Each handler checks that the row is unlocked and affordable,
 * deducts the price, steps the stored benefit and price up, raises the level, redraws the row with
 * the next level's figures and saves. The static tables hold the current level's values, and the
 * next level's values are derived from them when needed.
 */
using UnityEngine;

public class ListItemController : MonoBehaviour {
	
	/// <summary>
	/// Row prefabs, one per list; each must carry a ListItemScript, which every row lookup below
	/// fetches with GetComponent.
	/// </summary>
	public GameObject strainItem;
	public GameObject equipItem;
	public GameObject investItem;
	public UIScrollList strainList;
	public UIScrollList equipList;
	public UIScrollList investList;
	/// <summary>
	/// lsScript and lObj are scratch slots that each Init and Enable method overwrites before use;
	/// no method relies on a value left from an earlier call.
	/// </summary>
	ListItemScript lsScript;
	GameObject _tempGO;
	IUIListObject lObj;
	/// <summary>
	/// Index of the row being bought, parsed from the row's name by the selection handlers.
	/// </summary>
	int itemID;
	/// <summary>
	/// The two INVEST types split investment rows by their isMoneyPerHour flag; in ListItemScript
	/// the type only chooses the benefit suffix.
	/// </summary>
	public enum ITEM_TYPE{STRAIN,EQUIPMENT,INVEST_BUCKET_SIZE,INVEST_MONEY_PER_HOUR,NONE};
	
	/// <summary>
	/// Set in Awake, so other scripts can reach it from their Start or later.
	/// </summary>
	internal static ListItemController instance;
	
	void Awake()
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		// UpdateItemValues must run before the Init calls because they read the stepped-up tables,
		// and only once per load, since each run multiplies the stored values again.
		UpdateItemValues();
		InitStrain();
		InitEquip();
		InitInvest();
	}	
	
	/// <summary>
	/// Redraws every row from the current tables and Game state and reapplies the same enable rules
	/// as the Init methods, but it passes the stored current-level benefit and price rather than
	/// the next level's.
	/// </summary>
	internal void UpdateAllList()
	{
		// The counts 55 and 30 must match the lengths of the Game level arrays and the
		// WeedMoneyConstants tables, or the indexing here goes out of range.
		for(int i =0;i <55;i++)
		{
			strainList.GetItem(i).gameObject.GetComponent<ListItemScript>().UpdateItem(Game.strainItemLevels[i],WeedMoneyConstants.strain_Details[i].char_Benefit.ToString(),WeedMoneyConstants.strain_Details[i].char_Val.ToString(),ITEM_TYPE.STRAIN);
			// Only the unlocked strain row is enabled, as in InitStrain.
			if(i == Game.unlockedStrainItem)
				strainList.GetItem(i).gameObject.GetComponent<ListItemScript>().EnableItem();
			else
				strainList.GetItem(i).gameObject.GetComponent<ListItemScript>().DisableItem();
			
		}
		
		for(int i =0;i <30;i++)
		{
			equipList.GetItem(i).gameObject.GetComponent<ListItemScript>().UpdateItem(Game.equipItemLevels[i],WeedMoneyConstants.equip_Details[i].char_Benefit.ToString(),WeedMoneyConstants.equip_Details[i].char_Val.ToString(),ITEM_TYPE.EQUIPMENT);
			// Every equipment row up to and including the unlocked id stays enabled, so earlier
			// items can be levelled again.
			if(i <= Game.unlockedEquipItemId)
				equipList.GetItem(i).gameObject.GetComponent<ListItemScript>().EnableItem();
			else
				equipList.GetItem(i).gameObject.GetComponent<ListItemScript>().DisableItem();
		}
		
		for(int i =0;i <30;i++)
		{
			// isMoneyPerHour picks the row type, which decides whether the benefit shows '/hr' or
			// no suffix.
			if(WeedMoneyConstants.invest_Details[i].isMoneyPerHour)
			{
				investList.GetItem(i).gameObject.GetComponent<ListItemScript>().UpdateItem(Game.investItemLevels[i],WeedMoneyConstants.invest_Details[i].char_Benefit.ToString(),WeedMoneyConstants.invest_Details[i].char_Val.ToString(),ITEM_TYPE.INVEST_MONEY_PER_HOUR);
			}
			else
			{
				investList.GetItem(i).gameObject.GetComponent<ListItemScript>().UpdateItem(Game.investItemLevels[i],WeedMoneyConstants.invest_Details[i].char_Benefit.ToString(),WeedMoneyConstants.invest_Details[i].char_Val.ToString(),ITEM_TYPE.INVEST_BUCKET_SIZE);
			}
			
			if(i <= Game.unlockedInvestItemId)
				investList.GetItem(i).gameObject.GetComponent<ListItemScript>().EnableItem();
			else
				investList.GetItem(i).gameObject.GetComponent<ListItemScript>().DisableItem();
		}
	}
	
	/// <summary>
	/// Rebuilds each item's current-level benefit and price from the base tables by applying one
	/// step per level above 1. Example: a base price of 100 at saved level 3 gets two steps, 100 to
	/// 130 to 169, while a benefit of 250 goes 250 to 350 to 450. Rows at level 0 or 1 keep their
	/// base values.
	/// </summary>
	void UpdateItemValues()
	{
		for(int i = 0 ;i < 55;i++)
		{
			if(Game.strainItemLevels[i] != 0)
			{
				//Using Level-1 cause Game item at level one uses the original cost and value 
				for(int j = 0; j < Game.strainItemLevels[i] - 1 ; j++)
				{
					WeedMoneyConstants.strain_Details[i].char_Val = IncreaseValue(WeedMoneyConstants.strain_Details[i].char_Val);
					WeedMoneyConstants.strain_Details[i].char_Benefit = IncreaseBenefit(WeedMoneyConstants.strain_Details[i].char_Benefit);
				}
			}
		}
		
		for(int i = 0 ;i < 30;i++)
		{
			if(Game.equipItemLevels[i] != 0)
			{
				for(int j = 0; j < Game.equipItemLevels[i] - 1 ; j++)
				{
					WeedMoneyConstants.equip_Details[i].char_Val = IncreaseValue(WeedMoneyConstants.equip_Details[i].char_Val);
					WeedMoneyConstants.equip_Details[i].char_Benefit = IncreaseBenefit(WeedMoneyConstants.equip_Details[i].char_Benefit);
				}
			}
		}
		
		for(int i = 0 ;i < 30;i++)
		{
			if(Game.investItemLevels[i] != 0)
			{
				for(int j = 0; j < Game.investItemLevels[i] - 1 ; j++)
				{
					WeedMoneyConstants.invest_Details[i].char_Val = IncreaseValue(WeedMoneyConstants.invest_Details[i].char_Val);
					WeedMoneyConstants.invest_Details[i].char_Benefit = IncreaseBenefit(WeedMoneyConstants.invest_Details[i].char_Benefit);
				}
			}
		}
	}
	
	/// <summary>
	/// Creates the 55 strain rows in order and relies on the i-th CreateItem call giving the row
	/// that GetItem(i) returns. Every row starts disabled, and only the row at unlockedStrainItem
	/// is enabled afterwards, so strains are bought one at a time.
	/// </summary>
	void InitStrain()
	{
		for(int i = 0;i<55;i++)
		{
			//Create an instance of the item
            strainList.CreateItem(strainItem);
			
			lObj = strainList.GetItem(i);
			lsScript =lObj.gameObject.GetComponent<ListItemScript>();
			// The index stored as the row name is how the selection handlers learn which item was
			// tapped; a row name that is not a number makes Convert.ToInt16 there fail.
			lsScript.gameObject.name = i.ToString();
			lsScript.DisableItem();
			// A row at level 0 or 3 keeps these stored values: level 0 shows the base price it
			// will be charged, and level 3 cannot be bought again.
			lsScript.InitItem(i,WeedMoneyConstants.strain_Details[i].char_Name,Game.strainItemLevels[i],WeedMoneyConstants.strain_Details[i].char_Benefit.ToString(),WeedMoneyConstants.strain_Details[i].char_Val.ToString(),ITEM_TYPE.STRAIN);
			// A saved row below the cap shows the next level's benefit and price, as after a purchase.
			if(Game.strainItemLevels[i] > 0 && Game.strainItemLevels[i] < 3)
				lsScript.UpdateItem(Game.strainItemLevels[i],IncreaseBenefit(WeedMoneyConstants.strain_Details[i].char_Benefit).ToString(),IncreaseValue(WeedMoneyConstants.strain_Details[i].char_Val).ToString(),ITEM_TYPE.STRAIN);
		}
		
		//Turn on the currently unlocked strain item
		lObj = strainList.GetItem(Game.unlockedStrainItem);
		if(lObj != null)
			lObj.gameObject.GetComponent<ListItemScript>().EnableItem();
		
		//Enable or Disable the list is the elements fit
        strainList.clipContents = true;
	}
		
	/// <summary>
	/// Builds the 30 equipment rows like InitStrain, but enables every row up to
	/// unlockedEquipItemId and shows next-level figures for any level above 0, since the equipment
	/// handler has no level cap.
	/// </summary>
	void InitEquip()
	{
		
		for(int i = 0 ; i < 30;i++)
		{
			equipList.CreateItem(equipItem);
			
			lObj = equipList.GetItem(i);
			lsScript =lObj.gameObject.GetComponent<ListItemScript>();
			lsScript.gameObject.name = i.ToString();
			if(i <= Game.unlockedEquipItemId)
				lsScript.EnableItem();
			else
				lsScript.DisableItem();
			
			lsScript.InitItem(i,WeedMoneyConstants.equip_Details[i].char_Name,Game.equipItemLevels[i],WeedMoneyConstants.equip_Details[i].char_Benefit.ToString(),WeedMoneyConstants.equip_Details[i].char_Val.ToString(),ITEM_TYPE.EQUIPMENT);
			if(Game.equipItemLevels[i] > 0)
				lsScript.UpdateItem(Game.equipItemLevels[i],IncreaseBenefit(WeedMoneyConstants.equip_Details[i].char_Benefit).ToString(),IncreaseValue(WeedMoneyConstants.equip_Details[i].char_Val).ToString(),ITEM_TYPE.EQUIPMENT);
			
		}
		
		//Enable or Disable the list is the elements fit
        equipList.clipContents = true;
	}
	
	/// <summary>
	/// Same as InitEquip for the 30 investment rows; each row's isMoneyPerHour flag picks the item
	/// type passed to InitItem and UpdateItem.
	/// </summary>
	void InitInvest()
	{
		for(int i = 0 ; i < 30;i++)
		{
			investList.CreateItem(investItem);
			
			lObj = investList.GetItem(i);
			lsScript =lObj.gameObject.GetComponent<ListItemScript>();
			lsScript.gameObject.name = i.ToString();
			if(i <= Game.unlockedInvestItemId)
				lsScript.EnableItem();
			else
				lsScript.DisableItem();
			
			if(WeedMoneyConstants.invest_Details[i].isMoneyPerHour)
			{
				lsScript.InitItem(i,WeedMoneyConstants.invest_Details[i].char_Name,
								  Game.investItemLevels[i],WeedMoneyConstants.invest_Details[i].char_Benefit.ToString(),
								  WeedMoneyConstants.invest_Details[i].char_Val.ToString(),
								  ITEM_TYPE.INVEST_MONEY_PER_HOUR);
				if(Game.investItemLevels[i] > 0)
					lsScript.UpdateItem(Game.investItemLevels[i],IncreaseBenefit(WeedMoneyConstants.invest_Details[i].char_Benefit).ToString(),IncreaseValue(WeedMoneyConstants.invest_Details[i].char_Val).ToString(),ITEM_TYPE.INVEST_MONEY_PER_HOUR);
			}
			else
			{
				lsScript.InitItem(i,WeedMoneyConstants.invest_Details[i].char_Name,
								  Game.investItemLevels[i],WeedMoneyConstants.invest_Details[i].char_Benefit.ToString(),
								  WeedMoneyConstants.invest_Details[i].char_Val.ToString(),
								  ITEM_TYPE.INVEST_BUCKET_SIZE);
				if(Game.investItemLevels[i] > 0)
					lsScript.UpdateItem(Game.investItemLevels[i],IncreaseBenefit(WeedMoneyConstants.invest_Details[i].char_Benefit).ToString(),IncreaseValue(WeedMoneyConstants.invest_Details[i].char_Val).ToString(),ITEM_TYPE.INVEST_BUCKET_SIZE);
			}
		}
		
		//Enable or Disable the list is the elements fit
        investList.clipContents = true;
	}
	
	/// <summary>
	/// Buys the next level of the selected strain. Only the row equal to unlockedStrainItem can be
	/// bought, up to level 3, and reaching level 3 moves the unlock to the next strain. Example
	/// with a base price of 100: level 0 costs 100 and keeps 100 stored, level 1 costs 130 and
	/// stores 130, level 2 costs 169 and stores 169, and the row then stops offering a price.
	/// </summary>
	void StrinItemSelected()
	{
		SoundFXManager.instance.PlayBtnTapSound();
		// The row name holds the index set in InitStrain, so Convert.ToInt16 turns it straight
		// back into itemID.
		itemID = System.Convert.ToInt16(strainList.SelectedItem.name);
		if(itemID == Game.unlockedStrainItem)
		{
			if(Game.strainItemLevels[itemID] < 3)
			{
				// Level 0 costs the base price; later levels cost the next price that the row shows.
				ScottGarland.BigInteger price = Game.strainItemLevels[itemID] > 0 ? IncreaseValue(WeedMoneyConstants.strain_Details[itemID].char_Val) : WeedMoneyConstants.strain_Details[itemID].char_Val;
				if(price <= Game.totalBal)
				{
					Game.totalBal -= price;
					
					
					//Update Character to that Level
					Game.currentStrainItem = itemID;
					
					// Stored values are stepped only when the level is already above 0, because
					// the first purchase pays the base price and the base values already count as
					// level 1's.
					if(Game.strainItemLevels[itemID] >0)
					{
						WeedMoneyConstants.strain_Details[itemID].char_Benefit = IncreaseBenefit(WeedMoneyConstants.strain_Details[itemID].char_Benefit);
						WeedMoneyConstants.strain_Details[itemID].char_Val = IncreaseValue(WeedMoneyConstants.strain_Details[itemID].char_Val);
					}
					
					
					// The level is raised after stepping the values, so the cap check below sees
					// the new level.
					Game.strainItemLevels[itemID]++;
					
					if(Game.strainItemLevels[itemID] < 3)
					{
						strainList.GetItem(itemID).gameObject.GetComponent<ListItemScript>().UpdateItem(Game.strainItemLevels[itemID],IncreaseBenefit(WeedMoneyConstants.strain_Details[itemID].char_Benefit).ToString(),IncreaseValue(WeedMoneyConstants.strain_Details[itemID].char_Val).ToString(),ITEM_TYPE.STRAIN);
					}
					else
					{
						// At level 3 only the level label changes; the benefit and price text stay
						// as they were, and the row is disabled just below.
						strainList.GetItem(itemID).gameObject.GetComponent<ListItemScript>().UpdateItem(Game.strainItemLevels[itemID]);
						Debug.Log("LEVEL 3: " + Game.strainItemLevels[itemID]);
						strainList.SelectedItem = null;
						//Reset Selected Item to null to unlock next item
						//If item reaches Level 3 Disable the Item and Enable Next Strain if it is not on level 3
						EnableNextStrainItem(itemID);
						DisableCurrentStrainItem(itemID);
						// For the last strain, itemID + 1 is past the 55 rows, so no row is enabled.
						Game.unlockedStrainItem = itemID + 1;
					}
					
					// The character is switched on every strain purchase, not only at the last
					// level, and saving comes last, after every Game field for this purchase has
					// been updated.
					GamePlayGUIController.instance.ChangeCharacter(itemID);
					Game.SaveGameSettings();
					
				}
				else
				{
					NotificationManager.instance.CallNotification("NOT ENOUGH MONEY !!!");
					Debug.Log("Not Enough Money, Required: " +price + " Available: " + Game.totalBal );
				}
			}
			else
			{
				NotificationManager.instance.CallNotification("MAXMIMUM LIMIT !!!");
				Debug.Log("Item Purchased Upto max Limit " + Game.strainItemLevels[itemID] );
			}
		}
		else
		{
			Debug.Log("Item Not Available Now: " + Game.currentStrainItem+"Selected Item: " + itemID);
			NotificationManager.instance.CallNotification("NOT AVAILABLE NOW !!");
		}
		
	}
	
	/// <summary>
	/// Buys the next level of any unlocked equipment row, with no level cap. Buying the highest
	/// unlocked row raises unlockedEquipItemId before EnableNextEquipItem, which reads that field
	/// to find the row to enable. Example: with unlockedEquipItemId 2, buying row 2 enables row 3,
	/// while buying row 1 only levels row 1.
	/// </summary>
	void EquipItemSelected()
	{
		SoundFXManager.instance.PlayBtnTapSound();
		itemID = System.Convert.ToInt16(equipList.SelectedItem.name);
		//Reset Selected Item to null to unlock next item
		equipList.SelectedItem = null;

		//check if the Item is the Available for purchase
		if(itemID <= Game.unlockedEquipItemId)
		{
			Debug.Log("Valid item: " + itemID);
			// Same pricing as strains: the base price at level 0, otherwise 1.3 times the stored
			// price; a stored 200 at level 1 costs 260.
			ScottGarland.BigInteger price = Game.equipItemLevels[itemID] > 0 ? IncreaseValue(WeedMoneyConstants.equip_Details[itemID].char_Val) : WeedMoneyConstants.equip_Details[itemID].char_Val;
			if(price <= Game.totalBal)
			{
				Debug.Log("Purchase Successful: " + Game.unlockedEquipItemId + " "+itemID);
				
				if(itemID == Game.unlockedEquipItemId)
				{
					Debug.Log("Current Item is: " + itemID +" Enabling Next Item" );
					Game.unlockedEquipItemId++;
					EnableNextEquipItem();
				}
				
				Game.totalBal -= price;
				//Update Character to that Level
 				Game.currentEquipItem = itemID;
				
				if(Game.equipItemLevels[itemID] >0)
				{
					Debug.Log("Incrementing Value");
					WeedMoneyConstants.equip_Details[itemID].char_Benefit = IncreaseBenefit(WeedMoneyConstants.equip_Details[itemID].char_Benefit);
					WeedMoneyConstants.equip_Details[itemID].char_Val = IncreaseValue(WeedMoneyConstants.equip_Details[itemID].char_Val);
				}
					
				Game.equipItemLevels[itemID]++;
				
				// Shows the next purchase's figures, which are the stored values stepped once
				// more.
				equipList.GetItem(itemID).gameObject.GetComponent<ListItemScript>().UpdateItem(Game.equipItemLevels[itemID],IncreaseBenefit(WeedMoneyConstants.equip_Details[itemID].char_Benefit).ToString(),IncreaseValue(WeedMoneyConstants.equip_Details[itemID].char_Val).ToString(),ITEM_TYPE.EQUIPMENT);
				Debug.Log("Equipment Info: level: " + Game.equipItemLevels[itemID] + "Org val: "+WeedMoneyConstants.equip_Details[itemID].char_Val + " Org benf: " + WeedMoneyConstants.equip_Details[itemID].char_Benefit);
				Game.SaveGameSettings();
				
			}
			else
			{
				NotificationManager.instance.CallNotification("NOT ENOUGH MONEY !!!");
			}
		}
		else
		{
			NotificationManager.instance.CallNotification("NOT AVAILABLE !!!");
		}
	}
	
	/// <summary>
	/// Same flow as EquipItemSelected for investment rows. It also passes the bought level's
	/// benefit to GrowCenterScript as money per hour or as bucket size, chosen by the item's
	/// isMoneyPerHour flag.
	/// </summary>
	void InvestItemSelected()
	{
		SoundFXManager.instance.PlayBtnTapSound();
		itemID = System.Convert.ToInt16(investList.SelectedItem.name);
		//Reset Selected Item to null to unlock next item
		investList.SelectedItem = null;

		Debug.Log("Invest Item" + itemID + " " + Game.currentInvestItem);
		
		if(itemID <= Game.unlockedInvestItemId)
		{
			ScottGarland.BigInteger price = Game.investItemLevels[itemID] > 0 ? IncreaseValue(WeedMoneyConstants.invest_Details[itemID].char_Val) : WeedMoneyConstants.invest_Details[itemID].char_Val;
			if(price <= Game.totalBal)
			{
				Debug.Log("Purchase Successful for: " + itemID + " " + Game.currentInvestItem + " " + Game.unlockedInvestItemId);
				
				if(itemID == Game.unlockedInvestItemId)
				{
					investList.SelectedItem = null;
					Game.unlockedInvestItemId++;
					//Next investment item will be enabled
					EnableNextInvestItem();
				}
				
				Game.currentInvestItem = itemID;
				
				Game.totalBal -= price;
					
				if(Game.investItemLevels[itemID] > 0)
				{
					WeedMoneyConstants.invest_Details[itemID].char_Benefit = IncreaseBenefit(WeedMoneyConstants.invest_Details[itemID].char_Benefit);
					WeedMoneyConstants.invest_Details[itemID].char_Val = IncreaseValue(WeedMoneyConstants.invest_Details[itemID].char_Val);
				}
			
				Game.investItemLevels[itemID]++;
				if(WeedMoneyConstants.invest_Details[itemID].isMoneyPerHour)
				{
					// The benefit sent is the stored one after stepping, so a first purchase sends
					// the base benefit and later purchases send the stepped value.
					GrowCenterScript.instance.MoneyPerHour(WeedMoneyConstants.invest_Details[itemID].char_Benefit);
					investList.GetItem(itemID).gameObject.GetComponent<ListItemScript>().UpdateItem(Game.investItemLevels[itemID],IncreaseBenefit(WeedMoneyConstants.invest_Details[itemID].char_Benefit).ToString(),IncreaseValue(WeedMoneyConstants.invest_Details[itemID].char_Val).ToString(),ITEM_TYPE.INVEST_MONEY_PER_HOUR);
				}
				else
				{
					GrowCenterScript.instance.BucketSize(WeedMoneyConstants.invest_Details[itemID].char_Benefit);
					investList.GetItem(itemID).gameObject.GetComponent<ListItemScript>().UpdateItem(Game.investItemLevels[itemID],IncreaseBenefit(WeedMoneyConstants.invest_Details[itemID].char_Benefit).ToString(),IncreaseValue(WeedMoneyConstants.invest_Details[itemID].char_Val).ToString(),ITEM_TYPE.INVEST_BUCKET_SIZE);
				}
			
				Game.SaveGameSettings();
				
				
			}
			else
			{
				NotificationManager.instance.CallNotification("NOT ENOUGH MONEY !!!");
			}
		}
		else
		{
			NotificationManager.instance.CallNotification("NOT AVAILABLE !!!");
		}
	}
	
	/// <summary>
	/// Adds one unit in the place of the benefit's leading digit, found from the length of its
	/// decimal string. Examples: 250 has 3 digits, so t is 100 and the result is 350; 9 becomes 10;
	/// 0 becomes 1. The step grows tenfold each time the benefit gains a digit.
	/// </summary>
	ScottGarland.BigInteger IncreaseBenefit(ScottGarland.BigInteger _benefit)
	{
		ScottGarland.BigInteger t = new ScottGarland.BigInteger("1");
		for(int i = 1; i < _benefit.ToString().Length ; i++)
		{
			t *= 10;
		}
		
		_benefit += t;
		return _benefit;
	}
	
	/// <summary>
	/// Raises the price by 30% in whole numbers, multiplying before dividing; 15 becomes 195 / 10,
	/// that is 19, with the remainder dropped.
	/// </summary>
	ScottGarland.BigInteger IncreaseValue(ScottGarland.BigInteger _val)
	{
		return _val * 13/10;
	}
	
	void EnableNextStrainItem(int currentItem)
	{
		Debug.Log("Enable Strain Item: " + (currentItem + 1));
		//Next Item to this selected
		lObj = strainList.GetItem(currentItem + 1);
		if(lObj != null)
			lObj.gameObject.GetComponent<ListItemScript>().EnableItem();
	}
	
	/// <summary>
	/// Turns off the strain row that has just reached level 3.
	/// </summary>
	void DisableCurrentStrainItem(int currentItem)
	{
		//Current Item to this selected
		lObj = strainList.GetItem(currentItem);
		lObj.gameObject.GetComponent<ListItemScript>().DisableItem();
	}
	
	/// <summary>
	/// Enables the row at the already incremented unlockedEquipItemId, so it must be called after
	/// that increment.
	/// </summary>
	void EnableNextEquipItem()
	{
		Debug.Log("Enable Equip Item: " + Game.unlockedEquipItemId);
		lObj = equipList.GetItem(Game.unlockedEquipItemId);
		if(lObj != null)
			lObj.gameObject.GetComponent<ListItemScript>().EnableItem();
	}
	
	/// <summary>
	/// Like EnableNextEquipItem, it reads unlockedInvestItemId, so the caller increments that field
	/// first.
	/// </summary>
	void EnableNextInvestItem()
	{
		Debug.Log("Unlocking Invest Item: " + Game.unlockedInvestItemId);
		lObj = investList.GetItem(Game.unlockedInvestItemId);
		if(lObj != null)
			lObj.gameObject.GetComponent<ListItemScript>().EnableItem();
	}
}
