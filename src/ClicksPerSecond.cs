/*
 * Turns recent touch income into a per-second figure. RecordTime appends each touch's money with
 * its Time.time, and GetRecord, which GameManager calls every second with duration 3, sums the
 * records, drops them from the list and divides the sum by duration.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClicksPerSecond : MonoBehaviour
{
    public static ClicksPerSecond instance;
    MoneyPerSec mps;
    float currentTime;
    ScottGarland.BigInteger counter;
    int limit;
    List<MoneyPerSec> clickRecord = new List<MoneyPerSec>();
    void Start()
    {
        instance = this;
    }
    internal void RecordTime(ScottGarland.BigInteger money)
    {
        mps.time = Time.time;
        mps.money = money;
        clickRecord.Add(mps);
    }

    internal ScottGarland.BigInteger GetRecord(int duration)
    {
        currentTime = Time.time;
        counter = 0;
        for (int i = 0; i < clickRecord.Count; i++)
        {
            // Stored times are never later than now, so every record normally passes. For example,
            // three touches worth 5 each sum to 15 and return 15 / 3 = 5.
            if (clickRecord[i].time < (currentTime + duration))
            {
                counter += clickRecord[i].money;
            }
            else
            {
                limit = i;
                break;
            }
        }
        clickRecord.RemoveRange(limit, clickRecord.Count);
        return (counter / duration);
    }
}
