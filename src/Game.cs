/*
 * Static store of game progress: balance, income rates, bucket size, spin tickets, and the
 * selected item and upgrade levels for strain, equipment and investment items. LoadGameSetting
 * reads these from PlayerPrefs, with big numbers stored as decimal strings and arrays stored
 * through PlayerPrefsX. SaveGameSettings writes them back under the same keys. Reset restores
 * defaults, refreshes the scene controllers and saves. Other scripts read and write the fields
 * directly.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
	internal static int isAdFree=0;
	internal static string fbId=string.Empty;
	internal static string deviceToken;
	internal static string deviceType;
	
    //Some Variable
    internal static ScottGarland.BigInteger totalBal = 0;
    internal static ScottGarland.BigInteger ratePerSec = 0;
    internal static float rateMultiple = 1;

    internal static ScottGarland.BigInteger bucketCapacity = 120;
    internal static ScottGarland.BigInteger moneyPerHour = 60;
    internal static ScottGarland.BigInteger touchGaugeRate = 1; //from 1x to 6x
    internal static int spinTickets = 3;
    internal static bool isSoundON=true;
    internal static int currentStrainItem = 0; //item selected
    /// <summary>
    /// The lengths 55 and 30 must match the loops in ResetArray and the sizes passed to
    /// PlayerPrefsX.GetIntArray in LoadGameSetting.
    /// </summary>
    internal static int[] strainItemLevels = new int[55]; //this need to be save

    internal static int currentEquipItem = 0; //item selected
    internal static int[] equipItemLevels = new int[30]; //this need to be save

    internal static int currentInvestItem = 0; //item selected
    internal static int[] investItemLevels = new int[30]; //this need to be save

    internal static int unlockedStrainItem = 0;
    internal static int unlockedEquipItemId = 1;
    internal static int unlockedInvestItemId = 1;


    internal static WeedMoneyConstants.TouchRateState touchRateState = WeedMoneyConstants.TouchRateState.None;
    internal static GAME_STATE gameState;
    
    internal enum GAME_STATE
    {
        NORMAL,
        PLAYING,
        BACKGROUND,
        POPUP
    }
    /// <summary>
    /// Called from GameManager.Awake before any Start runs. The defaults passed here match the
    /// field initializers and Reset, so a fresh install and a reset begin alike.
    /// </summary>
    internal static void LoadGameSetting()
    {
		isAdFree=PlayerPrefs.GetInt("IsAdFree",0);
        spinTickets = PlayerPrefs.GetInt("SpinTickets", 3);
        rateMultiple = PlayerPrefs.GetFloat("RateMultiple", 1);
        // A missing key gives an empty string, which takes the default instead of being parsed
        // into a BigInteger.
        if (PlayerPrefs.GetString("totalBal") != null && PlayerPrefs.GetString("totalBal") != string.Empty)
        {
            totalBal = new ScottGarland.BigInteger(PlayerPrefs.GetString("totalBal"));
        }
        else
        {
            totalBal = new ScottGarland.BigInteger(0);
        }

        if (PlayerPrefs.GetString("bucketCapacity") != null && PlayerPrefs.GetString("bucketCapacity") != string.Empty)
        {
            bucketCapacity = new ScottGarland.BigInteger(PlayerPrefs.GetString("bucketCapacity"));
        }
        else
        {
            bucketCapacity = new ScottGarland.BigInteger(120);
        }

        if (PlayerPrefs.GetString("moneyPerHour") != null && PlayerPrefs.GetString("moneyPerHour") != string.Empty)
        {
            moneyPerHour = new ScottGarland.BigInteger(PlayerPrefs.GetString("moneyPerHour"));
        }
        else
        {
            moneyPerHour = new ScottGarland.BigInteger(60);
        }


        

        // GetInt without a default gives 0 for a missing key, which selects the first item.
        currentStrainItem = PlayerPrefs.GetInt("currentStrainItem");
        strainItemLevels = PlayerPrefsX.GetIntArray("strainItemLevels", 0, 55);

        currentEquipItem = PlayerPrefs.GetInt("currentEquipItem");
        equipItemLevels = PlayerPrefsX.GetIntArray("equipItemLevels", 0, 30);

        currentInvestItem = PlayerPrefs.GetInt("currentInvestItem");
        investItemLevels = PlayerPrefsX.GetIntArray("investItemLevels", 0, 30);

        unlockedStrainItem = PlayerPrefs.GetInt("UnlockedStrainItem",0);
        unlockedEquipItemId = PlayerPrefs.GetInt("UnlockedEquipItemID", 1);
        unlockedInvestItemId = PlayerPrefs.GetInt("UnlockedInvestItemID",1);
    }
    /// <summary>
    /// Called after every touch and every per-second tick, so the saved balance is at most one tick
    /// behind. ratePerSec, touchGaugeRate and isSoundON are not written here.
    /// </summary>
    internal static void SaveGameSettings()
    {
        PlayerPrefs.SetInt("UnlockedStrainItem", unlockedStrainItem);
        PlayerPrefs.SetInt("UnlockedEquipItemID", unlockedEquipItemId);
        PlayerPrefs.SetInt("UnlockedInvestItemID", unlockedInvestItemId);
		PlayerPrefs.SetInt("IsAdFree", isAdFree);
        PlayerPrefs.SetFloat("RateMultiple", rateMultiple);
        PlayerPrefs.SetInt("SpinTickets", spinTickets);
        PlayerPrefs.SetString("totalBal", totalBal.ToString());
        PlayerPrefs.SetString("bucketCapacity", bucketCapacity.ToString());
        PlayerPrefs.SetString("moneyPerHour", moneyPerHour.ToString());
        PlayerPrefs.SetInt("currentStrainItem", currentStrainItem);
        
        PlayerPrefsX.SetIntArray("strainItemLevels", strainItemLevels);
        PlayerPrefs.SetInt("currentEquipItem", currentEquipItem);
        
        
        PlayerPrefsX.SetIntArray("equipItemLevels", equipItemLevels);
        PlayerPrefs.SetInt("currentInvestItem", currentInvestItem);
        
        PlayerPrefsX.SetIntArray("investItemLevels", investItemLevels);
    }

    /// <summary>
    /// This uses the static instances of FeverGaugeScript, ListItemController,
    /// GamePlayGUIController and GrowCenterScript, so it can only run after their Awake or Start
    /// has set them. ResetArray comes before the list and UI refresh so they show the rebuilt
    /// details. Saving last persists the defaults. isAdFree is left untouched.
    /// </summary>
    internal static void Reset()
    {
        spinTickets = 3;
        unlockedStrainItem = 0;
        unlockedEquipItemId = 1;
        unlockedInvestItemId = 1;
        rateMultiple = 1;
        totalBal = 0;
        moneyPerHour = 60;
        bucketCapacity = 120;
        currentStrainItem = 0;
        currentEquipItem = 0;
        currentInvestItem = 0;
        FeverGaugeScript.instance.ResetFeverGauge();
        ResetArray();
        ListItemController.instance.UpdateAllList();
        GamePlayGUIController.instance.UpdateGamePlayUI();
        GrowCenterScript.instance.ResetBucket();
        SaveGameSettings();
        
    }

    /// <summary>
    /// Besides zeroing the levels, this rebuilds each live details entry from its matching _Const
    /// entry, so upgraded benefits return to their starting values. Invest entries are built with
    /// the extra true argument.
    /// </summary>
    static void ResetArray()
    {
        for (int i = 0; i < 55; i++)
        {
            strainItemLevels[i] = 0;
            WeedMoneyConstants.strain_Details[i] = new Char_Info(WeedMoneyConstants.strain_Details_Const[i]);
        }

        for (int i = 0; i < 30; i++)
        {
            equipItemLevels[i] = 0;
            WeedMoneyConstants.equip_Details[i] = new Char_Info(WeedMoneyConstants.equip_Details_Const[i]);
        }

        for (int i = 0; i < 30; i++)
        {
            investItemLevels[i] = 0;
            WeedMoneyConstants.invest_Details[i] = new Char_Info(WeedMoneyConstants.invest_Details_Const[i],true);
        }
    }

}
