/*
 * Tracks offline earnings in a bucket. Money accrues at moneyPerHour / 60 per whole minute since
 * the time stored under "bgTime", capped at Game.bucketCapacity, and a slider shows how full it
 * is. Init runs a second after Start: it works out the per-minute rate and capacity, then runs
 * RefreshBucket every second. CollectMoney moves the earnings into Game.totalBal, restarts the
 * clock and schedules a push for when the bucket refills. Values under 19 digits use ulong math;
 * larger ones are cut to 18 digits and padded back with truncatedVal zeros.
 */
using UnityEngine;
using System;

public class GrowCenterScript : MonoBehaviour
{

    public UISlider uiSlider;
    public SpriteText currentStatus;
    public SpriteText moneyPerHour;
    public LocalPushAndroidBinding notify;
    DateTime currentDateTime;
    DateTime oldDateTime;
    ScottGarland.BigInteger totalEarnedMoney;
    bool isBucketFull;
    public float t_SliderValue;
    public static GrowCenterScript instance;
    string str;

    ulong _tempCapacity;
    ulong _tempMoneyPerMin;
    ScottGarland.BigInteger _tempEarnedMoney;
    int val;
    int length;
    int duration = 1;
    string _additionalValue = string.Empty;

    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // totalEarnedMoney is zeroed here before Init runs, one second later.
        Invoke("Init", 1);
        totalEarnedMoney = new ScottGarland.BigInteger(0);
        UpdateMoneyPerHourText();
    }

    void UpdateStatus()
    {
        currentStatus.Text = "$ " +GamePlayGUIController.instance.FormatValue(totalEarnedMoney.ToString()) + " / $ " + GamePlayGUIController.instance.FormatValue(Game.bucketCapacity.ToString());
    }

    void UpdateMoneyPerHourText()
    {
        moneyPerHour.Text = "$ " + GamePlayGUIController.instance.FormatValue(Game.moneyPerHour.ToString()) + " / HOUR";
    }
    /// <summary>
    /// The order matters. The earnings are banked and zeroed, the rates are recomputed so minToFill
    /// is current, the notification is scheduled for minToFill minutes, and the current time is
    /// recorded as the new start.
    /// </summary>
    internal void CollectMoney()
    {
        Game.totalBal += totalEarnedMoney;     //Add Earned Money
        totalEarnedMoney = new ScottGarland.BigInteger(0);   //Set Earned Money = 0;
        uiSlider.Value = 0;
        CalculateTemp();
        UpdateStatus();     //Update Text
        Debug.Log("Setting Notificaiton After: " + minToFill);
		DebugConsole.Log("Setting Notificaiton After: " + minToFill);
        CreatePushNotification(minToFill);
        RecordTime();
    }

    public double timeDiffInMin;
    int minToFill;
    ulong _newCapacity;
    ulong _newMoneyPerHour;
    string truncatedVal;
    /// <summary>
    /// Once the slider reaches 1 the bucket stops refreshing and is only marked full.
    /// </summary>
    void RefreshBucket()
    {
        if (uiSlider.Value < 1)
        {
            // Numbers under 19 digits always fit in ulong. For example, with 60 per hour and a
            // capacity of 120, 30.7 minutes gives 1 × 30 = 30 earned and a slider value of 0.25.
            // After 120 minutes the bucket is capped and full.
            if (Game.bucketCapacity.ToString().Length < 19)
            {
                timeDiffInMin = GetTimeDiff();
                totalEarnedMoney = _tempMoneyPerMin * (ulong)timeDiffInMin;


                if (totalEarnedMoney >= _tempCapacity)
                {
                    totalEarnedMoney = _tempCapacity;
                    NotificationManager.instance.CallNotification("YOUR GREENHOUSE IS\nFULL !!!");
                    CancelPushNotification();
                }
                uiSlider.Value = (float)System.Convert.ToUInt64(totalEarnedMoney.ToString()) / _tempCapacity;
                t_SliderValue = uiSlider.Value;
            }
            else
            {

                timeDiffInMin = GetTimeDiff();
                // The rate and capacity here are scaled down by the same power of ten, so
                // appending truncatedVal restores the real size of the earnings.
                _tempEarnedMoney = _tempMoneyPerMin * (ulong)timeDiffInMin;

                totalEarnedMoney = new ScottGarland.BigInteger(_tempEarnedMoney.ToString() + truncatedVal);

                if (totalEarnedMoney >= Game.bucketCapacity)
                {
                    totalEarnedMoney = Game.bucketCapacity;
                    NotificationManager.instance.CallNotification("YOUR GREENHOUSE IS\nFULL !!!");
                    CancelPushNotification();
                }
                // Both sides of this ratio use the scaled-down values, so they stay comparable.
                uiSlider.Value = (float)System.Convert.ToUInt64(_tempEarnedMoney.ToString()) / _tempCapacity;
            }

            UpdateStatus();
            UpdateMoneyPerHourText();

        }
        else
        {
            isBucketFull = true;
        }
    }

    /// <summary>
    /// minToFill is capacity divided by the per-minute rate, using integer division. For example,
    /// 120 / 1 gives 120 minutes.
    /// </summary>
    void CalculateTemp()
    {
        if (Game.moneyPerHour.ToString().Length < 19 &&  Game.bucketCapacity.ToString().Length<19)
        {
            _tempMoneyPerMin = System.Convert.ToUInt64((Game.moneyPerHour / 60).ToString());
            _tempCapacity = System.Convert.ToUInt64(Game.bucketCapacity.ToString());
            minToFill = System.Convert.ToInt32(_tempCapacity / _tempMoneyPerMin);
        }
        else
        {
            GetTruncatedValue();

        }
    }

    /// <summary>
    /// Cuts both numbers by the same number of trailing digits so that the larger fits in 18
    /// digits. For example, with a 20-digit capacity and a 15-digit moneyPerHour, diff is 5: the
    /// capacity keeps 18 digits and moneyPerHour keeps 13, both losing 2 digits, and truncatedVal
    /// becomes "00".
    /// </summary>
    void GetTruncatedValue()
    {
        int diff = Game.bucketCapacity.ToString().Length - Game.moneyPerHour.ToString().Length;
        if (diff >= 0)
        {
            _newCapacity = System.Convert.ToUInt64(Game.bucketCapacity.ToString().Substring(0, 18));
            _newMoneyPerHour = System.Convert.ToUInt64(Game.moneyPerHour.ToString().Substring(0, 18 - diff));

            
            truncatedVal = string.Empty;
            for (int i = 0; i < Game.bucketCapacity.ToString().Length - 18; i++)
            {
                truncatedVal+="0";
            }

        }
        else 
        {
            _newCapacity = System.Convert.ToUInt64(Game.bucketCapacity.ToString().Substring(0, 18+diff));
            _newMoneyPerHour = System.Convert.ToUInt64(Game.moneyPerHour.ToString().Substring(0, 18));

            truncatedVal = string.Empty;
            for (int i = 0; i < Game.moneyPerHour.ToString().Length - 18; i++)
            {
                truncatedVal+="0";
            }
        }

        _tempCapacity = _newCapacity;
        _tempMoneyPerMin = _newMoneyPerHour/60;
        minToFill = System.Convert.ToInt32(_tempCapacity / _tempMoneyPerMin);
    }

    /// <summary>
    /// Fills _additionalValue with length zeros. For example, 3 gives "000".
    /// </summary>
    void GetAdditionalValue(int length)
    {
        _additionalValue = string.Empty;
        for (int i = 0; i < length; i++)
        {
            _additionalValue += "0";
        }
    }

    /// <summary>
    /// Collecting right away banks the earnings under the old size and restarts the clock and
    /// notification under the new one.
    /// </summary>
    internal void BucketSize(ScottGarland.BigInteger _bSize)
    {
        Game.bucketCapacity = _bSize;
        CollectMoney();
    }

    ScottGarland.BigInteger moneyPerMin;
    internal void MoneyPerHour(ScottGarland.BigInteger _moneyPerHr)
    {
        Game.moneyPerHour = _moneyPerHr;
        Debug.Log(Game.moneyPerHour);
        // Integer division, so a rate under 60 per hour gives 0 per minute.
        moneyPerMin = Game.moneyPerHour / 60;
        CollectMoney();  //Making it similar to the Bucket Size
        UpdateMoneyPerHourText();
    }
    void CheckBucketStatus()
    {
        if (isBucketFull)
        {
            NotificationManager.instance.CallNotification("YOUR GREENHOUSE IS\nFULL !!!");    //Call Notifier
        }
    }
    #region TIMER
    /// <summary>
    /// Stored as the DateTime binary form in text, which GetTimeDiff and GetTimeDiffInSec read back
    /// with FromBinary.
    /// </summary>
    void RecordTime()
    {
        PlayerPrefs.SetString("bgTime", System.DateTime.Now.ToBinary().ToString());
    }

    DateTime currentTime;
    DateTime oldTime;
    long t;
    double GetTimeDiff()
    {
        // GetString gives an empty string for a missing key, so before the first collection no
        // time has passed and nothing is earned.
        if (PlayerPrefs.GetString("bgTime") != string.Empty)
        {
            t = System.Convert.ToInt64(PlayerPrefs.GetString("bgTime"));
            oldTime = System.DateTime.FromBinary(t);
            currentTime = System.DateTime.Now;
            return currentTime.Subtract(oldTime).TotalMinutes;
        }
        else
        {
            return 0;
        }
    }
    int sec;
    double GetTimeDiffInSec()
    {
        if (PlayerPrefs.GetString("bgTime") != string.Empty)
        {
            t = System.Convert.ToInt64(PlayerPrefs.GetString("bgTime"));
            oldTime = System.DateTime.FromBinary(t);
            currentTime = System.DateTime.Now;
            return currentTime.Subtract(oldTime).TotalSeconds;
        }
        else
        {
            // Unlike GetTimeDiff, a missing start time is recorded here, so the next call measures
            // from now.
            RecordTime();
            return 0;
        }
    }

    internal void Init()
    {
        UpdateStatus();
        UpdateMoneyPerHourText();
        CalculateTemp();
        // RefreshBucket starts only after the rates above are set, because it reads
        // _tempMoneyPerMin and _tempCapacity.
        InvokeRepeating("RefreshBucket", 0.1f, duration);
    }

    #endregion

    internal void ResetBucket()
    {
        // Cancelling before Init keeps only one repeating RefreshBucket running.
        if (IsInvoking("RefreshBucket"))
        {
            CancelInvoke("RefreshBucket");
        }
        uiSlider.Value = 0;
        totalEarnedMoney = 0;
        Init();
    }

    #region NOTIFICATION
    void CreatePushNotification(int min)
    {
        // Minutes are converted to seconds for the plugin. For example, 120 minutes gives 7200.
        sec = min*60;
        Debug.Log("Push After time: " + sec);
        notify.CreateNotification(sec);
    }

    void CancelPushNotification()
    {
        notify.CancelNotification();
    }
    #endregion
}
