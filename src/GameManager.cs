/*
 * Central game loop. A touch plays a sound and particles, fills the fever gauge, raises touchRate,
 * adds income and counts toward the spinning wheel. Two timers started in Start run throughout:
 * AutoDecrement every 0.1 s lowers touchRate and maps it to a multiplier state, and AddMoneyPerSec
 * every second adds passive income. Each money change is saved to PlayerPrefs immediately and then
 * shown through GamePlayGUIController.
 */
using UnityEngine;
using ScottGarland;
using System;

/// <summary>
/// Single Manager Class to rule them all!!!
/// </summary>
public class GameManager : MonoBehaviour
{
    #region ASSIGN_GETSET
    
    internal bool isFeverMode;

    internal static GameManager instance;
    internal GemUpgrades gemUpgrades = new GemUpgrades();
    public int touchRate;
    int oldstate;
    /// <summary>
    /// Loading in Awake fills the Game statics before any Start, such as GamePlayGUIController's,
    /// reads them.
    /// </summary>
    void Awake()
    {
        instance = this;
        Game.LoadGameSetting();
    }

    void Start()
    {
        InvokeRepeating("AutoDecrement", 0.2f, 0.1f);
        InvokeRepeating("AddMoneyPerSec", 0.1f, 1);
    }

    #endregion

    /// <summary>
    /// Call this method if User Interact with Scene through touch
    /// </summary>
    internal void UserInput()
    {
        SoundFXManager.instance.PlayPlantTapSound();
        GamePlayGUIController.instance.EmitMoney();
        FeverGaugeScript.instance.AddTouch();
        TouchDetected();
        SpinningWheelCounter();
    }

    /// <summary>
    /// Each touch adds 4 only while touchRate is below 97, so it peaks at 100.
    /// </summary>
    void TouchDetected()
    {
        if (touchRate < 97)
        {
            touchRate += 4;
        }
        AddMoneyPerClick();
    }

    /// <summary>
    /// This subtracts 3 only above 2, so touchRate never goes negative. touchRate / 20 gives a
    /// state from 0 to 5. For example, 45 gives state 2.
    /// </summary>
    void AutoDecrement()
    {
        if (touchRate > 2)
        {
            touchRate -= 3;
        }
        UpdateScoreMultiple(touchRate / 20);
    }
    #region TOUCH_MULTIPLIER
    /// <summary>
    /// This acts only when the state changes. touchGaugeRate becomes state + 1, from 1 to 6; for
    /// example, state 2 gives a 3x multiplier.
    /// </summary>
    void UpdateScoreMultiple(int multipleState)
    {
        if (oldstate != multipleState)
        {
            Game.touchRateState = (WeedMoneyConstants.TouchRateState)multipleState;
            Game.touchGaugeRate = multipleState + 1;
            print("Game touchgaugeRate: "+Game.touchGaugeRate);
            GamePlayGUIController.instance.UpdateTouchMultiplier(multipleState);
            oldstate = multipleState;
        }
    }

    #endregion

    #region MONEY_UPDATE
    void AddMoneyPerClick()
    {
        // Income is the selected strain's benefit times the touch multiplier. For example, a
        // benefit of 5 at 3x gives 15, or 150 in fever mode.
        _tempRate = WeedMoneyConstants.strain_Details[Game.currentStrainItem].char_Benefit * GetRate();
        Game.totalBal += _tempRate;
        Game.SaveGameSettings();
        
        ClicksPerSecond.instance.RecordTime(_tempRate);
        MoneyTextController.instance.ShowMoneyText(_tempRate.ToString());
        MoneyAdded();
    }

    ScottGarland.BigInteger _tempRate = 0;
    ScottGarland.BigInteger rate = 0;
    ScottGarland.BigInteger _tempBI;

    ScottGarland.BigInteger GetRate()
    {
        //Adding bonus for fever mode also
        if (isFeverMode)
        {
            // Fever mode multiplies the touch multiplier by 10, giving a range of 10 to 60.
            rate = Game.touchGaugeRate *10;
        }
        else
        {
            rate = Game.touchGaugeRate;
        }
        return rate;
    }

    void AddMoneyPerSec()
    {
        // Passive income is the average touch income of the last call plus the selected
        // equipment's benefit, scaled by rateMultiple with two-decimal precision.
        Game.ratePerSec = MultiplyFloat(ClicksPerSecond.instance.GetRecord(3) + WeedMoneyConstants.equip_Details[Game.currentEquipItem].char_Benefit,Game.rateMultiple);
        Game.totalBal += Game.ratePerSec;
        Game.SaveGameSettings();
        MoneyAdded();
        GamePlayGUIController.instance.EmitPerSecMoney();
    }

    void MoneyAdded()
    {
        GamePlayGUIController.instance.UpdateRateMsg();
        GamePlayGUIController.instance.UpdateTotalBal();
    }

    #endregion
    int spinningWheelCounter = 0;

    void SpinningWheelCounter()
    {
        spinningWheelCounter++;
        // The counter resets even in fever mode, so that wheel trigger is dropped rather than
        // postponed.
        if (spinningWheelCounter == WeedMoneyConstants.spinningWheelTouchCount)
        {
			spinningWheelCounter=0;
            if (!isFeverMode)
            {
                TransitionManager.instance.SpinningWheelCalled();
            }
            else
            {
				Debug.Log("Could not call Spinning Wheel, In Fever Mode Now");
            }
        }
    }

    ScottGarland.BigInteger _realPart = 0;
    ScottGarland.BigInteger _decPart = 0;

    /// <summary>
    /// Multiplies a BigInteger by a float, keeping only two decimals and truncating. For example,
    /// 250 × 1.75 gives 250 for the whole part and 250 × 75 / 100 = 187 for the fraction, 437 in
    /// total.
    /// </summary>
    internal ScottGarland.BigInteger MultiplyFloat(ScottGarland.BigInteger _bVal,float _fVal)
    {
        _realPart = _bVal * (int)_fVal;
        //calculating decimal part
        int _tempVal = (int)((_fVal - (int)_fVal) * 100);
        _decPart=_bVal*_tempVal/100;
        return _realPart + _decPart;
    }
}
