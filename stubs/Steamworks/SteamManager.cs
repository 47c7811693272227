// Stand-in for Steamworks.NET's SteamManager component (global namespace): on Awake it
// initialises the stand-in Steam API; no Steam client is contacted.
using Steamworks;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    private static bool initialized;

    /// <summary>True once a SteamManager has woken and the Steam API is up.</summary>
    public static bool Initialized
    {
        get { return initialized && SteamAPI.IsInitialized; }
    }

    private void Awake()
    {
        initialized = SteamAPI.Init();
    }
}
