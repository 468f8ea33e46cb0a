// Stand-in for Unity's engine (UnityEngine): saved preferences, levels, the web page around the game and web
// requests, with only the members that Hexudoku's scripts call. Not Unity's code. There is no web page here
// (Kongregate's) and no game server (HexDB's): their calls are written to the log, and no network call is made.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // Kept in a file in the working folder, so that they are there at the next start.
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            int tab = line.IndexOf('\t');
                            values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, values.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static float GetFloat(string key)
        {
            return HasKey(key) ? float.Parse(GetString(key), CultureInfo.InvariantCulture) : 0;
        }

        public static void SetFloat(string key, float value)
        {
            SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(FileName);
        }
    }

    public static class Application
    {
        // The level is built at the end of this frame, by Engine.
        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
        }

        // Nothing streams here: a level that can be built is all there.
        public static float GetStreamProgressForLevel(int levelIndex)
        {
            return levelIndex < Engine.Levels.Length ? 1 : 0;
        }

        public static void ExternalEval(string script)
        {
            Debug.Log("ExternalEval: " + script);
        }

        public static void ExternalCall(string functionName, params object[] args)
        {
            Debug.Log("ExternalCall: " + functionName + "(" + string.Join(", ", args) + ")");
        }
    }

    // A request to the game's server: written to the log and done at once.
    public class WWW
    {
        public WWW(string url)
        {
            Debug.Log("GET " + url);
        }
    }
}
