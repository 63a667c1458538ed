// Stand-in for the Unity engine API: PlayerPrefs, kept in a plain text file (one "key<TAB>kind<TAB>value"
// line each) so that progress survives a restart. The file is the one named by the environment
// variable UNITY_PLAYERPREFS, or PlayerPrefs.prefs in the working directory; it is written at each change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>Told each key that a Set, DeleteKey or DeleteAll has just written to the file.</summary>
        public static event Action<string> Saved;
        static Dictionary<string, object> values;

        public static string FilePath => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.prefs";

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var parts in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                        values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[2].Replace("\\n", "\n");
                return values;
            }
        }

        /// <summary>Forgets what is in memory so that the next read comes from the file again.</summary>
        public static void Reload() => values = null;

        static void Write(string key)
        {
            File.WriteAllLines(FilePath, Values.Select(p => $"{p.Key}\t{(p.Value is int ? "int" : "string")}\t{p.Value.ToString().Replace("\n", "\\n")}"));
            Saved?.Invoke(key);
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) { Values[key] = value; Write(key); }
        public static void SetString(string key, string value) { Values[key] = value; Write(key); }
        public static void DeleteKey(string key) { Values.Remove(key); Write(key); }
        public static void DeleteAll() { Values.Clear(); Write(null); }
    }
}
