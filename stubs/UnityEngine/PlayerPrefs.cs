// Stand-in for Unity's PlayerPrefs: ints and strings kept in a file, playerprefs.txt in the
// working folder, that Save writes and the next launch reads back.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string file = "playerprefs.txt";
        private static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        static PlayerPrefs() { Load(); }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] pair = line.Split('\t');
                values[pair[0]] = pair[1];
            }
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static void SetInt(string key, int value) { values[key] = value.ToString(); }

        public static int GetInt(string key) { return int.TryParse(GetString(key), out int value) ? value : 0; }

        public static void SetString(string key, string value) { values[key] = value; }

        public static string GetString(string key) { return values.TryGetValue(key, out string value) ? value : ""; }
    }
}
