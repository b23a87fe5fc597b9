// Stand-in for the Unity engine's PlayerPrefs (UnityEngine), for running the game's scripts without Unity.
// Kept in a text file (PLAYERPREFS_FILE, else PlayerPrefs.txt in the working directory), one key a
// line: type, key and value separated by tabs, with \\ \t \n \r escaped.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine {
    public static class PlayerPrefs {
        static Dictionary<string, object> prefs;
        static string path;

        static Dictionary<string, object> Prefs {
            get {
                if (prefs == null) Load();
                return prefs;
            }
        }

        static void Load() {
            prefs = new Dictionary<string, object>();
            path = System.Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
            if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.txt");
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path)) {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), value = Unescape(parts[2]);
                switch (parts[0]) {
                    case "I": prefs[key] = int.Parse(value, System.Globalization.CultureInfo.InvariantCulture); break;
                    default: prefs[key] = value; break;
                }
            }
        }

        public static void Save() {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> p in Prefs) {
                string type = p.Value is int ? "I" : "S";
                string value = System.Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(value)).Append('\n');
            }
            File.WriteAllText(path, sb.ToString());
        }

        static string Escape(string s) {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s) {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++) {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length) {
                    c = s[++i];
                    if (c == 't') c = '\t';
                    else if (c == 'n') c = '\n';
                    else if (c == 'r') c = '\r';
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        static void Set(string key, object value) {
            Prefs[key] = value;
            // Every change rewrites the whole file at once, as do DeleteKey and DeleteAll below.
            // Unity keeps changes in memory until Save is called or the application quits.
            Save();
        }

        public static int GetInt(string key, int defaultValue) {
            object v;
            return Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static void SetInt(string key, int value) {
            Set(key, value);
        }

        public static string GetString(string key, string defaultValue) {
            object v;
            return Prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetString(string key, string value) {
            Set(key, value);
        }

        public static void DeleteKey(string key) {
            if (Prefs.Remove(key)) Save();
        }

        public static void DeleteAll() {
            Prefs.Clear();
            Save();
        }
    }
}
