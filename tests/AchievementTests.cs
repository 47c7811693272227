// GameFunction.UnlockAchievement through the Steamworks stand-in, and the FPS label.
using Steamworks;
using Xunit;

/// <summary>
/// Runs the title scene three times. The first run shows that unlocking an achievement with the
/// Steam API shut down leaves it unset and logs an error. The second shows that Space sets
/// ACH_WIN_ONE_GAME and P resets it. The third shows that the GUI prints an FPS label.
/// </summary>
public class AchievementTests
{
    [Fact]
    public void WithoutSteamNothingIsUnlockedAndAnErrorIsLogged()
    {
        using (SceneRun run = new SceneRun("TitleScene"))
        {
            // Shut down again right before the unlock, so the call finds no running Steam API.
            SteamAPI.Shutdown();
            GameFunction.Instance.UnlockAchievement("Stage1_completed");
            Assert.False(SteamUserStats.IsAchieved("Stage1_completed"));
            Assert.True(run.Saw("ERROR: Steam API"));
        }
    }

    [Fact]
    public void SpaceAndPInSteamAchievementsSetAndResetTheAchievement()
    {
        using (SceneRun run = new SceneRun("TitleScene"))
        {
            run.RunUntil(1f, "Space@0.5");
            Assert.True(SteamUserStats.IsAchieved("ACH_WIN_ONE_GAME"));
            run.RunUntil(2f, "P@1.5");
            Assert.False(SteamUserStats.IsAchieved("ACH_WIN_ONE_GAME"));
        }
    }

    [Fact]
    public void TheFpsLabelShows()
    {
        using (SceneRun run = new SceneRun("TitleScene"))
        {
            run.RunUntil(2.5f);
            Assert.True(run.Saw("[gui] FPS: 60"));
        }
    }
}
