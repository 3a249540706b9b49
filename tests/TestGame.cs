using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the scene the start builds, on fresh game state, and runs it in simulated time. The
/// game keeps static state (Game, the singletons, the item tables that purchases change), so
/// each test resets it first.
/// </summary>
static class TestGame
{
    internal static StringWriter log;

    /// <summary>A new play on empty PlayerPrefs; prefs, if given, sets saved progress first.</summary>
    internal static void Start(Action prefs = null)
    {
        PlayerPrefs.DeleteAll();
        GameServer.recordsFile = Path.GetTempFileName();
        prefs?.Invoke();
        Restart();
    }

    /// <summary>The next play of the same player: the saved PlayerPrefs are kept.</summary>
    internal static void Restart()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Console.SetError(log = new StringWriter());
        Engine.Clear();
        Array.Copy(WeedMoneyConstants.strain_Details_Const, WeedMoneyConstants.strain_Details, 55);
        Array.Copy(WeedMoneyConstants.equip_Details_Const, WeedMoneyConstants.equip_Details, 30);
        Array.Copy(WeedMoneyConstants.invest_Details_Const, WeedMoneyConstants.invest_Details, 30);
        Game.isSoundON = true;
        Game.fbId = string.Empty;
        Game.ratePerSec = 0;
        Game.touchGaugeRate = 1;
        Game.touchRateState = WeedMoneyConstants.TouchRateState.None;
        Facebook.IOSFacebook.signedInUser = "100001";
        Facebook.IOSFacebook.friendIds = new[] { "100002" };
        GameScene.Load();
    }

    internal static void Run(float seconds)
    {
        for (float t = 0; t < seconds - 0.0001f; t += 0.02f)
        {
            Engine.Step(0.02f);
        }
    }

    internal static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<SpriteText>().Text;
    }

    internal static string StoreLabel(string item)
    {
        return GameObject.Find(item + "(Clone)").transform.FindChild("text1").GetComponent<SpriteText>().Text;
    }

    internal static string Notice
    {
        get { return NotificationManager.instance.notificaitonMsg.Text; }
    }

    internal static string Records
    {
        get { return string.Join("\n", GameServer.Records()); }
    }

    internal static ListItemScript Row(UIScrollList list, int row)
    {
        return list.GetItem(row).gameObject.GetComponent<ListItemScript>();
    }

    internal static bool Enabled(UIScrollList list, int row)
    {
        return ((UIListItem)list.GetItem(row)).controlState == UIButton.CONTROL_STATE.NORMAL;
    }
}
