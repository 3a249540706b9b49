/*
 * Drives the game scene through taps, clicks, list picks, drags and simulated time, one test per
 * player-facing job, and checks the shown texts, saved static state and server records afterwards.
 * Each test begins with TestGame.Start, which empties PlayerPrefs, points the server records at a
 * new temp file and reloads the scene, so no test depends on another. Some tests call Start or
 * Restart again partway through to check a second scenario or a reload of saved progress. Run
 * advances time in 0.02 s steps; Engine.Step is used directly where finer control is needed.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>One test a job of the game, through the scene and the player's commands.</summary>
public class JobTests
{
    /// <summary>
    /// Shortcut to the singleton that owns the strain, equipment and investment scroll lists; it is
    /// re-read on every access because each Start loads a new scene.
    /// </summary>
    static ListItemController Lists
    {
        get { return ListItemController.instance; }
    }

    [Fact]
    public void Start_ShowsMainScreenBuildsListsAndRequestsAnAd()
    {
        // On a fresh start, the strain list has rows 0 to 54 and the equipment and investment
        // lists have rows 0 to 29. Only strain row 0 and equipment rows 0 and 1 start enabled.
        Start();
        Assert.Equal("$ 0", Text("Balance"));
        Assert.Equal("$ 0 / SECOND", Text("MoneyPerSec"));
        Assert.Equal("BIG BUD", Text("CharName"));
        Assert.Equal("x3", Text("Tickets"));
        Assert.Equal("$ 60 / HOUR", Text("GreenhouseMoneyPerHour"));
        Assert.True(GamePlayGUIController.instance.adPlugin.hasCachedInterstitial);
        Assert.NotNull(Lists.strainList.GetItem(54));
        Assert.Null(Lists.strainList.GetItem(55));
        Assert.NotNull(Lists.equipList.GetItem(29));
        Assert.Null(Lists.investList.GetItem(30));
        Assert.Equal("54", Lists.strainList.GetItem(54).name);
        Assert.True(Enabled(Lists.strainList, 0));
        Assert.False(Enabled(Lists.strainList, 1));
        Assert.True(Enabled(Lists.equipList, 1));
        Assert.False(Enabled(Lists.equipList, 2));
        // The greenhouse status text is checked only after 1.2 s of simulated time, and by then it
        // shows the starting capacity of 120.
        Run(1.2f);
        Assert.Equal("$ 0 / $ 120", Text("GreenhouseStatus"));
    }

    [Fact]
    public void TapPlant_AddsBenefitShowsMoneyTextUnlessBlocked()
    {
        Start();
        Player.Tap(1);
        Assert.Equal("1", Game.totalBal.ToString());
        Assert.Equal("$ 1", Text("Balance"));
        Assert.Equal("+1", Text("MoneyText(Clone)"));
        Assert.Equal(1, SoundFXManager.instance.plantSound.plays);
        Assert.Equal(1, GamePlayGUIController.instance.ps.particleCount);
        // Once input is disabled, the second tap must leave the balance at 1.
        MainCameraScript.instance.DisableInput();
        Player.Tap(1);
        Assert.Equal("1", Game.totalBal.ToString());
    }

    [Fact]
    public void FastTaps_RaiseTouchMultiplierWhichDecays()
    {
        Start();
        // Twenty-five taps within 0.22 s (11 steps of 0.02 s) raise the multiplier animation to 4
        // and the per-tap gain to 5, so the next tap adds exactly 5. Four idle seconds bring both
        // back to their resting values.
        Player.Tap(25);
        Run(0.22f);
        Assert.Equal(4, GamePlayGUIController.instance.touchRateMultiplier.shownAnim);
        Assert.Equal("5", Game.touchGaugeRate.ToString());
        ScottGarland.BigInteger before = Game.totalBal;
        Player.Tap(1);
        Assert.Equal(5, Game.totalBal - before);
        Run(4);
        Assert.Equal(0, GamePlayGUIController.instance.touchRateMultiplier.shownAnim);
        Assert.Equal("1", Game.touchGaugeRate.ToString());
    }

    [Fact]
    public void IncomePerSecond_IsRecentTapAverageAndEquipmentTimesRate()
    {
        // The saved RateMultiple of 2 doubles the equipment's income. After the six-tap burst has
        // aged out, the per-second rate falls to 2.
        Start(() => PlayerPrefs.SetFloat("RateMultiple", 2));
        Player.Tap(6);
        Run(0.12f);
        Assert.Equal("6", Game.ratePerSec.ToString());
        Assert.Equal("$ 6 / SECOND", Text("MoneyPerSec"));
        Run(1);
        Assert.Equal("2", Game.ratePerSec.ToString());
        Assert.Equal("$ 14", Text("Balance"));
    }

    [Fact]
    public void ThreeThousandTaps_StartFeverWhichEndsAfterTwentySeconds()
    {
        Start();
        // Every tap either counts toward fever or pauses on the spinning-wheel popup, which opens
        // after 999 taps. Closing that popup keeps the taps counting. The loop is capped at 3001
        // taps so it cannot run forever if fever never starts.
        for (int i = 0; i < 3001 && !GameManager.instance.isFeverMode; i++)
        {
            Player.Tap(1);
            if (Game.gameState == Game.GAME_STATE.POPUP)
            {
                Player.Click("CloseBtnSpinningWheelClicked");
            }
        }
        Assert.True(GameManager.instance.isFeverMode);
        Assert.True(GameObject.Find("FeverIcon").activeSelf);
        Assert.Equal((int)Game.touchRateState + 5, GamePlayGUIController.instance.touchRateMultiplier.shownAnim);
        ScottGarland.BigInteger before = Game.totalBal;
        Player.Tap(1);
        // During fever a tap pays ten times the current per-tap gain.
        Assert.Equal(Game.touchGaugeRate * 10, Game.totalBal - before);
        // Fever lasts about twenty seconds: it is still on at 19.5 s and off by 20.5 s, when the
        // icon object is gone.
        Run(19.5f);
        Assert.True(GameManager.instance.isFeverMode);
        Run(1);
        Assert.False(GameManager.instance.isFeverMode);
        Assert.Null(GameObject.Find("FeverIcon"));
    }

    [Fact]
    public void BuyStrain_ThreeLevelsUnlockNextAndNoticeWithoutMoney()
    {
        Start(() => PlayerPrefs.SetString("totalBal", "1000"));
        // The strain 0 price rises 200 → 260 → 338, so the balance goes 1000 → 800 → 540 → 202.
        // Level 3 disables the row, unlocks row 1 and raises the character value to 3.
        Player.Pick("strain", 0);
        Assert.Equal("800", Game.totalBal.ToString());
        Assert.Equal("LV 1", Row(Lists.strainList, 0).levelID.Text);
        Assert.Equal("260", Row(Lists.strainList, 0).priceVal.Text);
        Player.Pick("strain", 0);
        Assert.Equal("540", Game.totalBal.ToString());
        Player.Pick("strain", 0);
        Assert.Equal("202", Game.totalBal.ToString());
        Assert.Equal("LV3", Row(Lists.strainList, 0).levelID.Text);
        Assert.False(Enabled(Lists.strainList, 0));
        Assert.True(Enabled(Lists.strainList, 1));
        Assert.Equal(1, Game.unlockedStrainItem);
        Assert.Equal("$ 3", Text("CharValue"));
        Player.Pick("strain", 1);
        Assert.Equal("NOT ENOUGH MONEY !!!", Notice);
        Assert.Equal("202", Game.totalBal.ToString());
        Start(() =>
        {
            PlayerPrefs.SetString("totalBal", "1" + new string('0', 70));
            PlayerPrefs.SetInt("UnlockedStrainItem", 54);
            // Builds "0," 54 times followed by "2", giving 55 levels with strain 54 at level 2, so
            // one more purchase takes the last strain to level 3.
            PlayerPrefs.SetString("strainItemLevels", new string(',', 54).Replace(",", "0,") + "2");
        });
        Player.Pick("strain", 54);
        Assert.Equal(3, Game.strainItemLevels[54]);
        Assert.Equal(55, Game.unlockedStrainItem);
        // Restart reloads from the saved prefs, showing that the maxed last strain stays disabled.
        Restart();
        Assert.False(Enabled(Lists.strainList, 54));
        Assert.NotNull(Lists.investList.GetItem(0));
    }

    [Fact]
    public void BuyEquipment_NewestUnlocksNextRow()
    {
        Start(() => PlayerPrefs.SetString("totalBal", "2000"));
        // Buying equipment 1 costs 630 (2000 → 1370). It becomes the current equipment and unlocks
        // row 2. The next level costs 819, taking the balance to 551, which is too little for row
        // 2.
        Player.Pick("equip", 1);
        Assert.Equal("1370", Game.totalBal.ToString());
        Assert.Equal(2, Game.unlockedEquipItemId);
        Assert.Equal(1, Game.currentEquipItem);
        Assert.True(Enabled(Lists.equipList, 2));
        Assert.Equal("LV 1", Row(Lists.equipList, 1).levelID.Text);
        Assert.Equal("$ 6/sec", Row(Lists.equipList, 1).benefitVal.Text);
        Assert.Equal("819", Row(Lists.equipList, 1).priceVal.Text);
        Player.Pick("equip", 1);
        Assert.Equal("551", Game.totalBal.ToString());
        Player.Pick("equip", 2);
        Assert.Equal("NOT ENOUGH MONEY !!!", Notice);
        Start(() =>
        {
            PlayerPrefs.SetString("totalBal", "1" + new string('0', 70));
            PlayerPrefs.SetInt("UnlockedEquipItemID", 29);
        });
        // Buying row 29, the last equipment row, with a 71-digit balance is checked only for its
        // level, since no further row exists to unlock.
        Player.Pick("equip", 29);
        Assert.Equal(1, Game.equipItemLevels[29]);
    }

    [Fact]
    public void BuyInvestment_RaisesGreenhouseRateOrCapacityAfterCollecting()
    {
        Start(() => PlayerPrefs.SetString("totalBal", "5000"));
        // The short run lets the scene settle before the first investment purchase. After it, the
        // greenhouse earns 300 an hour.
        Run(0.2f);
        Player.Pick("invest", 0);
        Assert.Equal("300", Game.moneyPerHour.ToString());
        Assert.Equal("$ 300 / HOUR", Text("GreenhouseMoneyPerHour"));
        Assert.Equal(1, Game.unlockedInvestItemId);
        Player.Pick("invest", 1);
        Assert.Equal(2, Game.unlockedInvestItemId);
        Assert.True(Enabled(Lists.investList, 2));
        // Investment 1 raises capacity to 1500. The status shows "1K" because the shown value
        // drops the last whole group of three digits.
        Assert.Equal("1500", Game.bucketCapacity.ToString());
        Assert.Equal("$ 0 / $ 1K", Text("GreenhouseStatus"));
        Assert.Equal("2451", Game.totalBal.ToString());
        // Records are tab-separated lines. The push delay of 18000 s equals the time to fill 1500
        // at 300 an hour, which is 5 hours.
        Assert.Contains("push\tunknown\t" + Game.deviceToken + "\t18000\t", Records);
        Player.Pick("invest", 0);
        // The second purchase of investment 0 costs 390 (2451 → 2061).
        Assert.Equal("2061", Game.totalBal.ToString());
        Start(() =>
        {
            PlayerPrefs.SetString("totalBal", "1" + new string('0', 70));
            PlayerPrefs.SetInt("UnlockedInvestItemID", 29);
        });
        Player.Pick("invest", 29);
        Assert.Equal(1, Game.investItemLevels[29]);
    }

    [Fact]
    public void Greenhouse_FillsToCapacityThenCollectSchedulesPush()
    {
        // With bgTime 200 minutes in the past and 60 an hour, the greenhouse would hold 200, so it
        // is capped at its 120 capacity. This shows the full notice, fills the slider to 1 and
        // records a cancel. Collecting pays exactly 120 and records a push of 7200 s, the time to
        // fill 120 at 60 an hour.
        Start(() => PlayerPrefs.SetString("bgTime", DateTime.Now.AddMinutes(-200).ToBinary().ToString()));
        Run(1.2f);
        Assert.Equal("$ 120 / $ 120", Text("GreenhouseStatus"));
        Assert.Equal(1, GrowCenterScript.instance.uiSlider.Value);
        Assert.Equal("YOUR GREENHOUSE IS\nFULL !!!", Notice);
        Assert.Contains("cancel\tunknown\t" + Game.deviceToken, Records);
        ScottGarland.BigInteger before = Game.totalBal;
        Player.Click("CollectMoneyBtnClicked");
        Assert.Equal(before + 120, Game.totalBal);
        Assert.Equal("$ 0 / $ 120", Text("GreenhouseStatus"));
        Assert.Contains("push\tunknown\t" + Game.deviceToken + "\t7200\t", Records);
    }

    [Fact]
    public void SpinningWheel_OpensAfter999TapsSpinsAndPaysItsSector()
    {
        Start();
        Player.Tap(999);
        Assert.True(TransitionManager.instance.spinWheelPanel.shown);
        Player.Tap(1);
        // A tap while the wheel panel is shown leaves the balance starting with 999.
        Assert.Equal("999", Game.totalBal.ToString().Substring(0, 3));
        // Zeroing the first equipment's benefit stops per-second income while the wheel turns, so
        // the payout comparison below can be exact.
        WeedMoneyConstants.equip_Details[0].char_Benefit = 0;
        Player.Click("SpinBtnClicked");
        Assert.Equal("x2", Text("Tickets"));
        Run(1);
        Assert.True(SpinningWheelScript.instance.startRotation);
        ScottGarland.BigInteger paid = Game.totalBal;
        float rate = Game.rateMultiple;
        // Steps at 60 frames a second for at most 600 frames (10 s) until the wheel stops.
        for (int i = 0; i < 600 && SpinningWheelScript.instance.startRotation; i++)
        {
            Engine.Step(1 / 60f);
        }
        Assert.False(SpinningWheelScript.instance.startRotation);
        int angle = (int)SpinningWheelScript.instance.transform.eulerAngles.z;
        // The wheel has eight 45° sectors. An angle exactly on a boundary counts as the sector 10°
        // before it. For example, 90 becomes (90+350)%360 = 80, giving sector 1, which has a rate
        // of ×1 and doubles the cash. An angle of 100 gives sector 2, which has a rate of ×1.5 and
        // leaves the cash unchanged.
        int sector = (angle % 45 == 0 ? angle + 350 : angle) % 360 / 45;
        float[] rates = { 2, 1, 1.5f, 1, 5, 1, 1.5f, 1 };
        int[] cashTenths = { 10, 20, 10, 50, 10, 15, 10, 15 };
        Assert.Equal(rate * rates[sector], Game.rateMultiple);
        Assert.Equal(paid * cashTenths[sector] / 10, Game.totalBal);
        Assert.False(MainCameraScript.instance.inputBlocker.enabled);
        Player.Click("CloseBtnSpinningWheelClicked");
        Assert.False(TransitionManager.instance.spinWheelPanel.shown);
        Assert.Equal(Game.GAME_STATE.PLAYING, Game.gameState);
    }

    [Fact]
    public void PopUps_OpenOnlyWhilePlayingBlockInputBrieflyAndClose()
    {
        Start();
        Player.Click("EquipmentBtnClicked");
        Assert.True(TransitionManager.instance.popUp.shown);
        Assert.True(TransitionManager.instance.equip.activeSelf);
        Assert.False(TransitionManager.instance.strain.activeSelf);
        Assert.True(MainCameraScript.instance.inputBlocker.enabled);
        Run(0.5f);
        Assert.False(MainCameraScript.instance.inputBlocker.enabled);
        Player.Click("CloseBtnEquipClicked");
        Assert.False(TransitionManager.instance.popUp.shown);
        // While the wheel is called, the greenhouse button opens nothing. The add-ticket button
        // opens the store popup, hides the wheel and returns the game to PLAYING.
        TransitionManager.instance.SpinningWheelCalled();
        Player.Click("GreenhouseBtnClicked");
        Assert.False(TransitionManager.instance.popUp.shown);
        Player.Click("AddTicketClicked");
        Assert.True(TransitionManager.instance.popUp.shown && TransitionManager.instance.store.activeSelf);
        Assert.False(TransitionManager.instance.spinWheelPanel.shown);
        Assert.Equal(Game.GAME_STATE.PLAYING, Game.gameState);
    }

    [Fact]
    public void Store_SoundResetRateAndUnpaidPurchases()
    {
        Start(() => PlayerPrefs.SetString("totalBal", "1000"));
        Run(0.2f);
        Player.Pick("strain", 0);
        Player.Click("StoreBtnClicked");
        Assert.True(TransitionManager.instance.store.activeSelf);
        Player.Click("SoundBtnClicked");
        SoundFXManager sound = SoundFXManager.instance;
        // The sound button mutes all three sources and flips the store label. The label names the
        // action it would take next.
        Assert.True(sound.btnTapSound.mute && sound.plantSound.mute && sound.themeMusic.mute);
        Assert.Equal("SOUND ON", StoreLabel("Sound"));
        Player.Click("SoundBtnClicked");
        Assert.False(sound.themeMusic.mute);
        Assert.Equal("SOUND OFF", StoreLabel("Sound"));
        string balance = Game.totalBal.ToString();
        // Each store purchase leaves the balance, tickets and rate unchanged, and only the error
        // log reports that nothing is granted.
        foreach (string purchase in new[] { "FiveTickets", "TwentyTickets", "CashBlast", "DoubleCash", "DoubleEarnings" })
        {
            Player.Click(purchase);
        }
        Assert.Equal(balance, Game.totalBal.ToString());
        Assert.Equal(3, Game.spinTickets);
        Assert.Equal(1, Game.rateMultiple);
        Assert.Contains("nothing is granted", log.ToString());
        var output = new StringWriter();
        // Standard output is captured around the rate-app click to read the URL it opens, then
        // restored to the real console.
        Console.SetOut(output);
        Player.Click("RateThisAppClicked");
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Contains("Open URL: http://play.google.com/store/apps/details?id=com.example.growgame", output.ToString());
        // Reset zeroes the balance and levels and restores the strain 0 price to 200 in both the
        // table and its row.
        Player.Click("ResetBtnClicked");
        Assert.Equal("0", Game.totalBal.ToString());
        Assert.Equal(0, Game.strainItemLevels[0]);
        Assert.Equal("200", WeedMoneyConstants.strain_Details[0].char_Val.ToString());
        Assert.Equal("LV 0", Row(Lists.strainList, 0).levelID.Text);
        Assert.Equal("200", Row(Lists.strainList, 0).priceVal.Text);
        Assert.Equal("BIG BUD", Text("CharName"));
    }

    [Fact]
    public void Facebook_LoginRegistersInvitesAndPaysBonusWhenFriendJoins()
    {
        Start();
        Run(0.2f);
        Player.Click("StoreBtnClicked");
        Assert.Equal("LOGIN", StoreLabel("Facebook"));
        // The first invite logs in as user 100001. The second records the user and an invite to
        // friend 100002.
        Player.Click("InviteFriends");
        Run(0.1f);
        Assert.True(FB.IsLoggedIn);
        Assert.Equal("100001", Game.fbId);
        Player.Click("InviteFriends");
        Assert.Contains("user\t100001\ninvite\t100001\t100002", Records);
        Assert.Equal(1, Game.rateMultiple);
        Player.Click("FacebookLoginBtnClicked");
        Assert.False(FB.IsLoggedIn);
        // Logging in as the invited friend 100002 and then back as 100001 doubles the inviter's
        // rate multiple, and the label then reads LOGOUT.
        Facebook.IOSFacebook.signedInUser = "100002";
        Player.Click("FacebookLoginBtnClicked");
        Run(0.1f);
        Player.Click("FacebookLoginBtnClicked");
        Facebook.IOSFacebook.signedInUser = "100001";
        Player.Click("FacebookLoginBtnClicked");
        Run(0.1f);
        Assert.Equal(2, Game.rateMultiple);
        Player.Click("StoreBtnClicked");
        Assert.Equal("LOGOUT", StoreLabel("Facebook"));
    }

    [Fact]
    public void DeviceToken_IsSavedOnTheServerAtStart()
    {
        Start();
        Run(0.1f);
        Assert.Equal(PlayerPrefs.GetString("deviceToken"), Game.deviceToken);
        Assert.Contains("token\t" + Game.deviceToken, Records);
    }

    [Fact]
    public void Ads_ShowEvery40SecondsUntilAdFree()
    {
        Start();
        // One interstitial appears after 40 s. After IsAdFreeNow, another 40 s shows no more. A
        // saved IsAdFree flag stops ads from even being cached.
        Run(40.1f);
        ChartBoostAdManager ads = GamePlayGUIController.instance.adPlugin;
        Assert.Equal(1, ads.shownInterstitials);
        GamePlayGUIController.instance.IsAdFreeNow();
        Run(40);
        Assert.Equal(1, ads.shownInterstitials);
        Start(() => PlayerPrefs.SetInt("IsAdFree", 1));
        Run(40.1f);
        Assert.False(GamePlayGUIController.instance.adPlugin.hasCachedInterstitial);
        Assert.Equal(0, GamePlayGUIController.instance.adPlugin.shownInterstitials);
    }

    [Fact]
    public void SaveAndLoad_NextStartResumesProgress()
    {
        Start(() => PlayerPrefs.SetString("totalBal", "1000"));
        // Buying two strain levels spends 200 and 260, leaving 540. The equipment purchase then
        // brings the balance to the 451 that Restart reads back. Income per second, levels, row
        // texts and table prices must all match after the reload.
        Player.Pick("strain", 0);
        Player.Pick("strain", 0);
        Player.Pick("equip", 0);
        Run(0.2f);
        string income = Text("MoneyPerSec");
        Restart();
        Assert.Equal("451", Game.totalBal.ToString());
        Assert.Equal("$ 451", Text("Balance"));
        Assert.Equal("$ 2", Text("CharValue"));
        Run(0.2f);
        Assert.Equal(income, Text("MoneyPerSec"));
        Assert.Equal(2, Game.strainItemLevels[0]);
        Assert.Equal(1, Game.equipItemLevels[0]);
        Assert.Equal("LV 2", Row(Lists.strainList, 0).levelID.Text);
        Assert.Equal("338", Row(Lists.strainList, 0).priceVal.Text);
        Assert.Equal("260", WeedMoneyConstants.strain_Details[0].char_Val.ToString());
        Assert.Equal("90", WeedMoneyConstants.equip_Details[0].char_Val.ToString());
    }

    [Fact]
    public void MoneyDisplay_SeparatorsUpTo12DigitsThenSuffixes()
    {
        // Up to 1,000,000,000,000 the balance shows every digit with commas. A 16-digit balance
        // drops its last group and adds K.
        Start(() => PlayerPrefs.SetString("totalBal", "999999999998"));
        Player.Tap(1);
        Assert.Equal("$ 999,999,999,999", Text("Balance"));
        Player.Tap(1);
        Assert.Equal("$ 1,000,000,000,000", Text("Balance"));
        Game.totalBal = new ScottGarland.BigInteger("1234567890123456");
        GamePlayGUIController.instance.UpdateTotalBal();
        Assert.Equal("$ 1,234,567,890,123K", Text("Balance"));
        Assert.Equal("1.40K", Row(Lists.strainList, 1).priceVal.Text);
    }

    [Fact]
    public void Notices_SlideInAndOutAndDropCallsWhileShowing()
    {
        Start();
        // With a zero balance the pick shows the money notice. While it shows, later notices (here
        // the wheel's) are dropped. After about 3.2 s the fader is off and the no-tickets notice
        // can appear.
        Player.Pick("strain", 0);
        Assert.Equal("NOT ENOUGH MONEY !!!", Notice);
        Assert.True(NotificationManager.instance.guiFader.enabled);
        Run(1.5f);
        Assert.Equal(-20, NotificationManager.instance.notificaitonMsg.transform.position.x, 1);
        SpinningWheelScript.instance.StartRotation();
        Game.spinTickets = 0;
        SpinningWheelScript.instance.startRotation = false;
        SpinningWheelScript.instance.StartRotation();
        Assert.Equal("NOT ENOUGH MONEY !!!", Notice);
        Run(1.7f);
        Assert.False(NotificationManager.instance.guiFader.enabled);
        SpinningWheelScript.instance.StartRotation();
        Assert.Equal("NO TICKETS...", Notice);
    }

    [Fact]
    public void DebugPanels_FormatParsePrintStepSliderAndZoom()
    {
        Start();
        foreach (string label in new[] { "Show Val", "Decode", "Show Value", "Increase", "Increase" })
        {
            // Each debug GUI button is pressed with one frame between presses. The slider moves in
            // 0.05 steps: two Increase presses give 0.1 and one Decrease gives 0.05.
            Engine.PressGUI(label);
            Engine.Step(0.02f);
        }
        Assert.Contains("Retun Value is: 1BBB", log.ToString());
        Assert.Contains("5555\n3\n6666\n895654\n9999", log.ToString().Replace("\r", ""));
        Assert.Contains("1,000.65", log.ToString());
        Assert.Equal(0.1f, GameObject.Find("DebugSlider").GetComponent<UISlider>().Value, 3);
        Engine.PressGUI("Decrease");
        Engine.Step(0.02f);
        Assert.Equal(0.05f, GameObject.Find("DebugSlider").GetComponent<UISlider>().Value, 3);
        // A 96-pixel horizontal drag scales the zoom object to 2.
        Player.Drag(320, 480, 416, 480);
        Assert.Equal(2, ZoomObject.instance.transform.localScale.x, 3);
    }

    [Fact]
    public void Decorations_ParticlesWrapBackgroundTurnsVisualsShowTextsPark()
    {
        Start();
        Transform particles = GameObject.Find("BackgroundParticles").transform;
        Run(1);
        // The particles are at x -8 after 1 s and stay between -10 and -9.5 after 10.1 s.
        // ShiningBG turns to 355° in 1 s.
        Assert.Equal(-8, particles.position.x, 1);
        Assert.Equal(355, GameObject.Find("ShiningBG").transform.eulerAngles.z, 1);
        Assert.True(GameObject.Find("V1").activeSelf);
        Assert.Null(GameObject.Find("V2") ?? GameObject.Find("V3"));
        Run(9.1f);
        Assert.InRange(particles.position.x, -10, -9.5f);
        Player.Tap(1);
        GameObject text = GameObject.Find("MoneyText(Clone)");
        // After 1.7 s the money text is inactive and parked at y 20.
        Run(1.7f);
        Assert.False(text.activeSelf);
        Assert.Equal(20, text.transform.position.y);
    }
}
