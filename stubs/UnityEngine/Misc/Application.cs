// Stand-in for the Unity engine types UnityEngine.Application (runInBackground,
// targetFrameRate, persistentDataPath, systemLanguage) and UnityEngine.SystemLanguage.
using System.Globalization;
using System.IO;
using UnityStandIn;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Afrikaans = 0,
        Arabic = 1,
        Basque = 2,
        Belarusian = 3,
        Bulgarian = 4,
        Catalan = 5,
        Chinese = 6,
        Czech = 7,
        Danish = 8,
        Dutch = 9,
        English = 10,
        Estonian = 11,
        Faroese = 12,
        Finnish = 13,
        French = 14,
        German = 15,
        Greek = 16,
        Hebrew = 17,
        Hungarian = 18,
        Icelandic = 19,
        Indonesian = 20,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Latvian = 24,
        Lithuanian = 25,
        Norwegian = 26,
        Polish = 27,
        Portuguese = 28,
        Romanian = 29,
        Russian = 30,
        SerboCroatian = 31,
        Slovak = 32,
        Slovenian = 33,
        Spanish = 34,
        Swedish = 35,
        Thai = 36,
        Turkish = 37,
        Ukrainian = 38,
        Vietnamese = 39,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Hindi = 42,
        Unknown = 43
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
            if (culture == null)
            {
                return SystemLanguage.Unknown;
            }
            if (culture.Name.Length == 0)
            {
                return SystemLanguage.English;
            }
            string code = culture.TwoLetterISOLanguageName.ToLowerInvariant();
            if (code == "zh")
            {
                return ChineseOf(culture.Name.ToLowerInvariant());
            }
            switch (code)
            {
                case "af": return SystemLanguage.Afrikaans;
                case "ar": return SystemLanguage.Arabic;
                case "eu": return SystemLanguage.Basque;
                case "be": return SystemLanguage.Belarusian;
                case "bg": return SystemLanguage.Bulgarian;
                case "ca": return SystemLanguage.Catalan;
                case "cs": return SystemLanguage.Czech;
                case "da": return SystemLanguage.Danish;
                case "nl": return SystemLanguage.Dutch;
                case "en": return SystemLanguage.English;
                case "et": return SystemLanguage.Estonian;
                case "fo": return SystemLanguage.Faroese;
                case "fi": return SystemLanguage.Finnish;
                case "fr": return SystemLanguage.French;
                case "de": return SystemLanguage.German;
                case "el": return SystemLanguage.Greek;
                case "he":
                case "iw": return SystemLanguage.Hebrew;
                case "hu": return SystemLanguage.Hungarian;
                case "is": return SystemLanguage.Icelandic;
                case "id":
                case "in": return SystemLanguage.Indonesian;
                case "it": return SystemLanguage.Italian;
                case "ja": return SystemLanguage.Japanese;
                case "ko": return SystemLanguage.Korean;
                case "lv": return SystemLanguage.Latvian;
                case "lt": return SystemLanguage.Lithuanian;
                case "nb":
                case "nn":
                case "no": return SystemLanguage.Norwegian;
                case "pl": return SystemLanguage.Polish;
                case "pt": return SystemLanguage.Portuguese;
                case "ro": return SystemLanguage.Romanian;
                case "ru": return SystemLanguage.Russian;
                case "sr":
                case "hr":
                case "bs":
                case "sh": return SystemLanguage.SerboCroatian;
                case "sk": return SystemLanguage.Slovak;
                case "sl": return SystemLanguage.Slovenian;
                case "es": return SystemLanguage.Spanish;
                case "sv": return SystemLanguage.Swedish;
                case "th": return SystemLanguage.Thai;
                case "tr": return SystemLanguage.Turkish;
                case "uk": return SystemLanguage.Ukrainian;
                case "vi": return SystemLanguage.Vietnamese;
                case "hi": return SystemLanguage.Hindi;
                default: return SystemLanguage.Unknown;
            }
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
