// Stand-in for the Unity engine types UnityEngine.Application (runInBackground,
// targetFrameRate, persistentDataPath, systemLanguage) and UnityEngine.SystemLanguage (only the
// Chinese and Japanese values and English, which stands for every other language).
using System.Globalization;
using System.IO;
using UnityStandIn;

namespace UnityEngine
{
    /// <summary>The languages GameFunction tells apart; every other one reads as English.</summary>
    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        Japanese = 22,
        ChineseSimplified = 40,
        ChineseTraditional = 41
    }

    public static class Application
    {
        public static bool runInBackground { get; set; }

        /// <summary>-1, the default, means the platform's own rate.</summary>
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>Host.DataPath; the folder is created if missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Host.DataPath;
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The language of Host.Culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get { return LanguageOf(Host.Culture); }
        }

        private static SystemLanguage LanguageOf(CultureInfo culture)
        {
            string code = culture == null ? "" : culture.TwoLetterISOLanguageName.ToLowerInvariant();
            if (code == "zh")
            {
                return ChineseOf(culture.Name.ToLowerInvariant());
            }
            return code == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
        }

        // zh-Hant and the Taiwan, Hong Kong and Macau regions are traditional; zh-Hans, China and
        // Singapore simplified; a bare "zh" is just Chinese.
        private static SystemLanguage ChineseOf(string name)
        {
            string[] parts = name.Replace('_', '-').Split('-');
            for (int i = 1; i < parts.Length; i++)
            {
                switch (parts[i])
                {
                    case "hant":
                    case "cht":
                    case "tw":
                    case "hk":
                    case "mo":
                        return SystemLanguage.ChineseTraditional;
                    case "hans":
                    case "chs":
                    case "cn":
                    case "sg":
                        return SystemLanguage.ChineseSimplified;
                }
            }
            return SystemLanguage.Chinese;
        }
    }
}
