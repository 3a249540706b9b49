// Stand-in for the game's web server, which is not rebuilt: it answers the requests the game
// sends, in process. Its records are lines in a file (set by the start from a setting), so that
// several players, each a run of the game, share them: registered users, invited friends, bonuses
// paid, device tokens, scheduled and cancelled pushes.
using System;
using System.Collections.Generic;
using System.IO;

public static class GameServer
{
    internal const string host = "game-server.example";
    internal static string recordsFile;

    /// <summary>The JSON answer to a request, or null for a path the server does not serve.</summary>
    internal static string Answer(string path, Dictionary<string, string> form)
    {
        switch (path)
        {
            case "/api/new-user":
                Record("user", form["facebookId"]);
                return Result(true);
            case "/api/add-Friend-By-Facebook-Id":
                foreach (string friend in form["friendIds"].Split(',', StringSplitOptions.RemoveEmptyEntries))
                {
                    Record("invite", form["userId"], friend);
                }
                return Result(true);
            case "/api/get-Friend-By-User-Id":
                return Result(PayBonus(form["userId"]));
            case "/api/save-Device-Token":
                Record("token", form["deviceToken"]);
                return Result(true);
            case "/api/bucket-Full-Notification":
                Record("push", form["deviceType"], form["deviceToken"], form["timeDuration"], form["message"]);
                return Result(true);
            case "/api/cancel-Push-Notification":
                Record("cancel", form["deviceType"], form["deviceToken"]);
                return Result(true);
        }
        return null;
    }

    /// <summary>True once for each friend the user invited who has registered since.</summary>
    static bool PayBonus(string userId)
    {
        List<string> records = Records();
        for (int i = 0; i < records.Count; i++)
        {
            string[] invite = records[i].Split('\t');
            if (invite[0] == "invite" && invite[1] == userId
                && records.IndexOf("user\t" + invite[2], i) > i
                && !records.Contains("bonus\t" + userId + "\t" + invite[2]))
            {
                Record("bonus", userId, invite[2]);
                return true;
            }
        }
        return false;
    }

    internal static List<string> Records()
    {
        return File.Exists(recordsFile) ? new List<string>(File.ReadAllLines(recordsFile)) : new List<string>();
    }

    static void Record(params string[] fields)
    {
        File.AppendAllText(recordsFile, string.Join("\t", fields) + "\n");
    }

    static string Result(bool result)
    {
        return result ? "{\"result\":\"true\"}" : "{\"result\":\"false\"}";
    }
}
