// Stand-in for Steamworks.NET's Steamworks.SteamAPI: Init and Shutdown of a pretend Steam
// client that lives in this process (no Steam client is contacted).
namespace Steamworks
{
    public static class SteamAPI
    {
        internal static bool IsInitialized { get; private set; }

        /// <summary>Starts the stand-in client; always succeeds.</summary>
        public static bool Init()
        {
            IsInitialized = true;
            return true;
        }

        /// <summary>Stops the stand-in client and forgets its stats and achievements.</summary>
        public static void Shutdown()
        {
            IsInitialized = false;
            SteamUserStats.ResetState();
        }
    }
}
