// Stand-ins for services that are not rebuilt: the ad network (ChartBoostAdManager), the app
// store's billing (CommonInAppScript, which always answers unpaid) and the device's push
// registration (PushRegistration, which hands out this device's token).
using System;
using UnityEngine;

public class ChartBoostAdManager : MonoBehaviour
{
    internal bool hasCachedInterstitial;
    internal int shownInterstitials;

    public void RequestInterstitial()
    {
        hasCachedInterstitial = true;
        Debug.Log("Ads: interstitial cached");
    }

    /// <summary>Shows the cached interstitial, then caches the next.</summary>
    public void DisplayInterstitial()
    {
        if (!hasCachedInterstitial)
        {
            Debug.Log("Ads: no interstitial cached");
            return;
        }
        shownInterstitials++;
        Debug.Log("Ads: showing interstitial " + shownInterstitials);
        RequestInterstitial();
    }
}

/// <summary>The store answers every purchase unpaid, so nothing is granted.</summary>
public class CommonInAppScript : MonoBehaviour
{
    public void DoubleCashBalanceClicked() { Unpaid("double cash"); }
    public void DoubleEarningRateClicked() { Unpaid("double earning rate"); }
    public void CashBlastClicked() { Unpaid("cash blast"); }
    public void FiveTicketsClicked() { Unpaid("5 tickets"); }
    public void TwentyTicketsClicked() { Unpaid("20 tickets"); }

    void Unpaid(string product)
    {
        Debug.Log("Billing: " + product + " was not paid for; nothing is granted");
    }
}

public static class PushRegistration
{
    /// <summary>This device's push token, made on first use and kept in PlayerPrefs.</summary>
    public static string DeviceToken()
    {
        string token = PlayerPrefs.GetString("deviceToken");
        if (token == string.Empty)
        {
            token = Guid.NewGuid().ToString("N");
            PlayerPrefs.SetString("deviceToken", token);
        }
        return token;
    }
}
