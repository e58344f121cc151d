// Stand-in for the Unity engine (PlayerPrefs): not the engine itself, only what the game's scripts call.
// The prefs live in the text file "PlayerPrefs.txt" under Application.persistentDataPath, one "type<TAB>key<TAB>value"
// line each, read at the first access and written at each change and on Save. EngineHost.Reset() drops the copy
// held in memory, so that the next access reads the file again (as a new run of the game would).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public const string FileName = "PlayerPrefs.txt";

        private static Dictionary<string, object> prefs;
        private static string file;
        private static readonly object sync = new object();

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v = Get(key); return v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { object v = Get(key); return v is float ? (float)v : defaultValue; }
        public static string GetString(string key, string defaultValue) { object v = Get(key); return v is string ? (string)v : defaultValue; }

        public static bool HasKey(string key) { return Get(key) != null; }
        public static void DeleteKey(string key)
        {
            lock (sync) { if (Prefs().Remove(key ?? "")) Write(); }
        }
        public static void DeleteAll()
        {
            lock (sync) { Prefs().Clear(); Write(); }
        }
        public static void Save() { lock (sync) { Prefs(); Write(); } }

        /// <summary>Forgets the copy in memory; the next access reads the file again. Called by EngineHost.Reset().</summary>
        internal static void Forget() { lock (sync) { prefs = null; file = null; } }

        private static object Get(string key)
        {
            lock (sync)
            {
                object v;
                return Prefs().TryGetValue(key ?? "", out v) ? v : null;
            }
        }
        private static void Set(string key, object value)
        {
            // Every Set rewrites the whole file at once, and DeleteKey and DeleteAll do the same,
            // unlike Unity, which keeps changes in memory until Save is called or the application
            // quits.
            lock (sync) { Prefs()[key ?? ""] = value; Write(); }
        }

        private static Dictionary<string, object> Prefs()
        {
            if (prefs != null) return prefs;
            file = Path.Combine(Application.persistentDataPath, FileName);
            prefs = new Dictionary<string, object>();
            if (!File.Exists(file)) return prefs;
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), value = Unescape(parts[2]);
                int i; float f;
                switch (parts[0])
                {
                    case "int": if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) prefs[key] = i; break;
                    case "float": if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) prefs[key] = f; break;
                    case "string": prefs[key] = value; break;
                }
            }
            return prefs;
        }

        private static void Write()
        {
            var text = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in prefs)
            {
                string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
                string value = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                text.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            string temp = file + ".tmp";
            File.WriteAllText(temp, text.ToString(), new UTF8Encoding(false));
            File.Move(temp, file, true);
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }
        private static string Unescape(string s)
        {
            if (s.IndexOf('\\') < 0) return s;
            var b = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '\\' || i + 1 == s.Length) { b.Append(c); continue; }
                char n = s[++i];
                b.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
            }
            return b.ToString();
        }
    }
}
