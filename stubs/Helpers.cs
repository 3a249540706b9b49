// Stand-ins for two helper scripts the game used: PlayerPrefsX, which keeps int arrays in
// PlayerPrefs (here as comma-separated text), and DebugConsole, an on-screen log (here the log).
using System;
using UnityEngine;

public static class PlayerPrefsX
{
    /// <summary>The saved array, or defaultSize items of defaultValue when the key is missing.</summary>
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        string saved = PlayerPrefs.GetString(key);
        if (saved == string.Empty)
        {
            int[] array = new int[defaultSize];
            Array.Fill(array, defaultValue);
            return array;
        }
        return Array.ConvertAll(saved.Split(','), int.Parse);
    }

    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
    }
}

public static class DebugConsole
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }
}
