// Not part of Unity: settings the host gives the Unity engine stand-in in place of the real
// player's environment (where Application.persistentDataPath points, which culture
// Application.systemLanguage reports).
using System;
using System.Globalization;
using System.IO;

namespace UnityStandIn
{
    public static class Host
    {
        /// <summary>The folder behind Application.persistentDataPath; created when that is read.</summary>
        public static string DataPath = Path.Combine(Environment.CurrentDirectory, "save");

        /// <summary>The user's culture, from which Application.systemLanguage is taken.</summary>
        public static CultureInfo Culture = CultureInfo.CurrentUICulture;
    }
}
