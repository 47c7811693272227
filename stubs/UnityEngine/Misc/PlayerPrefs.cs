// Stand-in for the Unity engine type UnityEngine.PlayerPrefs: typed int / string values by
// key, kept in "PlayerPrefs.txt" in Application.persistentDataPath (one tab-separated,
// type-tagged line per key), read on first use and written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityStandIn;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Unity keeps these values in a platform store, such as the registry on Windows or a plist
        /// on macOS, rather than in a file under persistentDataPath.
        /// </summary>
        private const string FileName = "PlayerPrefs.txt";

        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private static string loadedFrom;

        /// <summary>The stored int, or 0 when the key is missing or holds another type.</summary>
        public static int GetInt(string key)
        {
            return Values().TryGetValue(key, out object v) && v is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        /// <summary>The stored string, or "" when the key is missing or holds another type.</summary>
        public static string GetString(string key)
        {
            return Values().TryGetValue(key, out object v) && v is string s ? s : "";
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }

        private static void Set(string key, object value)
        {
            Values()[key] = value;
            // Every change is written to the file at once. Unity instead keeps changes in memory
            // until PlayerPrefs.Save is called or the application quits.
            Save();
        }

        private static string FilePath
        {
            get { return Path.Combine(Host.DataPath, FileName); }
        }

        // The values of the current data folder, (re)read when the folder has changed.
        private static Dictionary<string, object> Values()
        {
            string path = FilePath;
            if (loadedFrom == path)
            {
                return values;
            }
            values.Clear();
            loadedFrom = path;
            if (!File.Exists(path))
            {
                return values;
            }
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                {
                    continue;
                }
                string key = Unescape(parts[1]);
                string text = Unescape(parts[2]);
                switch (parts[0])
                {
                    case "i":
                        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
                        {
                            values[key] = i;
                        }
                        break;
                    case "s":
                        values[key] = text;
                        break;
                }
            }
            return values;
        }

        private static void Save()
        {
            string dir = Application.persistentDataPath;
            string path = Path.Combine(dir, FileName);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in values)
            {
                string tag;
                string text;
                if (pair.Value is int i)
                {
                    tag = "i";
                    text = i.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    tag = "s";
                    text = (string)pair.Value;
                }
                sb.Append(tag).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
            }
            string temp = path + ".tmp";
            File.WriteAllText(temp, sb.ToString(), new UTF8Encoding(false));
            File.Move(temp, path, true);
            loadedFrom = path;
        }

        private static string Escape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    switch (n)
                    {
                        case 't': sb.Append('\t'); break;
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        default: sb.Append(n); break;
                    }
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
