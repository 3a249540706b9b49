using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part. Loads the saved PlayerPrefs, builds the scene and runs frames in
/// real time, taking the player's commands from standard input between frames.
/// </summary>
static class Program
{
    static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        PlayerPrefs.Load(Setting("GROWGAME_PREFS", "playerprefs.txt"));
        GameServer.recordsFile = Setting("GROWGAME_SERVER", "gameserver.txt");
        Facebook.IOSFacebook.signedInUser = Setting("GROWGAME_FB_USER", "100001");
        Facebook.IOSFacebook.friendIds = Setting("GROWGAME_FB_FRIENDS", "100002,100003").Split(',', StringSplitOptions.RemoveEmptyEntries);
        GameScene.Load();

        var commands = new BlockingCollection<string>();
        new Thread(() =>
        {
            for (string line; (line = Console.ReadLine()) != null;)
            {
                commands.Add(line);
            }
            commands.CompleteAdding();
        }) { IsBackground = true }.Start();

        var clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0.1; // the first command waits for the Start-time invokes
        while (true)
        {
            Thread.Sleep(16);
            double now = clock.Elapsed.TotalSeconds;
            Engine.Step((float)(now - last));
            last = now;
            if (now < waitUntil || !commands.TryTake(out string line))
            {
                if (commands.IsCompleted && now >= waitUntil)
                {
                    break;
                }
                continue;
            }
            if (line.StartsWith("wait ") && double.TryParse(line.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
            {
                waitUntil = now + seconds;
            }
            else if (!Run(line))
            {
                break;
            }
        }
        PlayerPrefs.Save();
    }

    /// <summary>A command with missing or malformed arguments prints the list of commands.</summary>
    static bool Run(string line)
    {
        try
        {
            return Player.Execute(line);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            return Player.Execute("help");
        }
    }

    static string Setting(string name, string defaultValue)
    {
        return Environment.GetEnvironmentVariable(name) ?? defaultValue;
    }
}
