// Stand-in for PreviewLabs.PlayerPrefs: values kept in memory, read from one file in
// Application.persistentDataPath on first use, and all written to it by Flush. A value set and
// never flushed is lost at restart.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static string FilePath => Path.Combine(Application.persistentDataPath, FileName);

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return values;
            }
        }

        internal static void Unload() => values = null;

        public static void Flush()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            var lines = new List<string>();
            foreach (var kv in Values) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(FilePath, lines);
        }

        static string Get(string key) => Values.TryGetValue(key, out var v) ? v : null;
        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
        static string S(float f) => f.ToString("R", CultureInfo.InvariantCulture);

        public static int GetInt(string key, int defaultValue = 0) => Get(key) is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key) is string v ? F(v) : defaultValue;
        public static void SetFloat(string key, float value) => Values[key] = S(value);
        public static bool GetBool(string key, bool defaultValue = false) => Get(key) is string v ? v == "True" : defaultValue;
        public static void SetBool(string key, bool value) => Values[key] = value.ToString();

        public static Color GetColor(string key, Color defaultValue)
        {
            if (!(Get(key) is string v)) return defaultValue;
            var p = v.Split(' ');
            return new Color(F(p[0]), F(p[1]), F(p[2]), F(p[3]));
        }
        public static void SetColor(string key, Color value) =>
            Values[key] = S(value.r) + " " + S(value.g) + " " + S(value.b) + " " + S(value.a);
    }
}
