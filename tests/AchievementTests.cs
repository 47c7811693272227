// GameFunction.UnlockAchievement through the Steamworks stand-in, and the FPS label.
using Steamworks;
using Xunit;

public class AchievementTests
{
    [Fact]
    public void UnlockSetsAndStoresTheAchievementAndLogsIt()
    {
        using (SceneRun run = new SceneRun("TitleScene"))
        {
            GameFunction.Instance.UnlockAchievement("Stage3_completed");
            Assert.True(SteamUserStats.IsAchieved("Stage3_completed"));
            Assert.True(run.Saw("成功解鎖成就: Stage3_completed"));
        }
    }

    [Fact]
    public void AnUnknownIdIsRefusedAndLogged()
    {
        using (SceneRun run = new SceneRun("TitleScene"))
        {
            GameFunction.Instance.UnlockAchievement("NOT_AN_ACHIEVEMENT");
            Assert.False(SteamUserStats.IsAchieved("NOT_AN_ACHIEVEMENT"));
            Assert.True(run.Saw("成就解鎖失敗: NOT_AN_ACHIEVEMENT"));
        }
    }

    [Fact]
    public void WithoutSteamNothingIsUnlockedAndAnErrorIsLogged()
    {
        using (SceneRun run = new SceneRun("TitleScene"))
        {
            SteamAPI.Shutdown();
            GameFunction.Instance.UnlockAchievement("Stage1_completed");
            Assert.False(SteamUserStats.IsAchieved("Stage1_completed"));
            Assert.True(run.Saw("ERROR: Steam API"));
        }
    }

    [Fact]
    public void SpaceAndPInSteamAchievementsSetAndResetOnlyWhileSteamRuns()
    {
        using (SceneRun run = new SceneRun("TitleScene"))
        {
            run.RunUntil(1f, "Space@0.5");
            Assert.True(SteamUserStats.IsAchieved("ACH_WIN_ONE_GAME"));
            run.RunUntil(2f, "P@1.5");
            Assert.False(SteamUserStats.IsAchieved("ACH_WIN_ONE_GAME"));
            SteamAPI.Shutdown();
            run.RunUntil(3f, "Space@2.5");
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
