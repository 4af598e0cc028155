// Replacement for the anti-cheat prefs library (CodeStage.AntiCheat.ObscuredTypes): it simply stores
// the values, typed, in a plain text file (PREFS_FILE, or prefs.txt in the working directory),
// written on every change, so saved progress survives between runs as Unity's prefs do.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        static Dictionary<string, (char type, string value)> values;

        static string FilePath => System.Environment.GetEnvironmentVariable("PREFS_FILE") ?? "prefs.txt";

        static Dictionary<string, (char type, string value)> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, (char, string)>();
                if (File.Exists(FilePath))
                    foreach (string[] f in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                        values[f[0]] = (f[1][0], f[2]);
                return values;
            }
        }

        /// <summary>
        /// Every change rewrites the whole file in plain text, whereas the library keeps its values
        /// encrypted in PlayerPrefs.
        /// </summary>
        static void Save() => File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value.type + "\t" + p.Value.value));

        static void Set(string key, char type, string value)
        {
            Values[key] = (type, value);
            Save();
        }

        static string Get(string key, char type) => Values.TryGetValue(key, out var v) && v.type == type ? v.value : null;

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }

        public static int GetInt(string key) => int.TryParse(Get(key, 'i'), out int v) ? v : 0;
        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        public static float GetFloat(string key) => float.TryParse(Get(key, 'f'), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f;
        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
        public static bool GetBool(string key) => Get(key, 'b') == "1";
        public static void SetBool(string key, bool value) => Set(key, 'b', value ? "1" : "0");
        public static void SetString(string key, string value) => Set(key, 's', value);
    }

    /// <summary>A bool, held as it is.</summary>
    public struct ObscuredBool
    {
        readonly bool value;
        ObscuredBool(bool value) { this.value = value; }
        public static implicit operator ObscuredBool(bool value) => new ObscuredBool(value);
        public static implicit operator bool(ObscuredBool value) => value.value;
    }
}
