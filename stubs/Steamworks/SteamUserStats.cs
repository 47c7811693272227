// Stand-in for Steamworks.NET's Steamworks.SteamUserStats over the game's achievements
// ("Stage1_completed" ... "Stage6_completed", "ACH_WIN_ONE_GAME"): SetAchievement marks one as
// achieved, StoreStats commits what was set; every call fails until SteamAPI.Init.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamUserStats
    {
        private static readonly HashSet<string> known = new HashSet<string>
        {
            "Stage1_completed",
            "Stage2_completed",
            "Stage3_completed",
            "Stage4_completed",
            "Stage5_completed",
            "Stage6_completed",
            "ACH_WIN_ONE_GAME"
        };

        private static readonly HashSet<string> pending = new HashSet<string>();
        private static readonly HashSet<string> stored = new HashSet<string>();

        /// <summary>Marks the achievement achieved (committed by StoreStats); false for an unknown id.</summary>
        public static bool SetAchievement(string pchName)
        {
            if (!SteamAPI.IsInitialized || pchName == null || !known.Contains(pchName))
            {
                return false;
            }
            pending.Add(pchName);
            return true;
        }

        /// <summary>Commits the achievements set since the last call.</summary>
        public static bool StoreStats()
        {
            if (!SteamAPI.IsInitialized)
            {
                return false;
            }
            stored.UnionWith(pending);
            pending.Clear();
            return true;
        }

        /// <summary>Clears the stats, and the achievements too when bAchievementsToo is true.</summary>
        public static bool ResetAllStats(bool bAchievementsToo)
        {
            if (!SteamAPI.IsInitialized)
            {
                return false;
            }
            if (bAchievementsToo)
            {
                pending.Clear();
                stored.Clear();
            }
            return true;
        }

        /// <summary>Host: whether the achievement has been stored.</summary>
        public static bool IsAchieved(string name)
        {
            return name != null && stored.Contains(name);
        }

        internal static void ResetState()
        {
            pending.Clear();
            stored.Clear();
        }
    }
}
