/*
 * Once the Steam API is initialized, Space unlocks and stores one achievement, and P resets all
 * stats and achievements and stores that.
 */
using UnityEngine;

public class SteamAchievements : MonoBehaviour
{

    void Update()
    {
        if (!SteamManager.Initialized)
			return;

		if (Input.GetKeyDown(KeyCode.Space))
		{
			Steamworks.SteamUserStats.SetAchievement("ACH_WIN_ONE_GAME");
			Steamworks.SteamUserStats.StoreStats();
		}
		if (Input.GetKeyDown(KeyCode.P))
		{
			Steamworks.SteamUserStats.ResetAllStats(true);
			Steamworks.SteamUserStats.StoreStats();
		}
    }
}
