// Stand-in for Unity's PlayerPrefs and its WWW web requests. PlayerPrefs are kept in memory; the
// start loads them from a file and saves them back on quit. A request to the game server goes to
// the in-process GameServer stand-in; every other host answers an error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }

        public static void DeleteAll()
        {
            values.Clear();
        }

        /// <summary>Reads the file of an earlier play, one "kind, key, value" line a key, tab separated.</summary>
        public static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] part = line.Split('\t', 3);
                if (part[0] == "i") values[part[1]] = int.Parse(part[2], CultureInfo.InvariantCulture);
                else if (part[0] == "f") values[part[1]] = float.Parse(part[2], CultureInfo.InvariantCulture);
                else values[part[1]] = part[2];
            }
        }

        /// <summary>Writes every key to the file that Load read.</summary>
        public static void Save()
        {
            if (file == null)
            {
                return;
            }
            var lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
            {
                string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
                lines.Add(kind + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(file, lines);
        }
    }

    public class WWWForm
    {
        internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public void AddField(string fieldName, string value)
        {
            fields[fieldName] = value;
        }
    }

    /// <summary>A POST request; it is done as soon as it is made.</summary>
    public class WWW
    {
        public readonly string text;
        public readonly string error;

        public WWW(string url, WWWForm form)
        {
            var uri = new Uri(url);
            if (uri.Host != GameServer.host)
            {
                error = "Couldn't resolve host name " + uri.Host;
                return;
            }
            text = GameServer.Answer(uri.AbsolutePath, form.fields);
            if (text == null)
            {
                error = "404 Not Found";
            }
        }
    }
}
