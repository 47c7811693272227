// The debug keys, on when the scene's LessonFunction.cheating is set.
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the Stage1 debug keys. With cheat mode on, holding LeftControl sets timeScale to 6,
/// holding S sets it to 0.2, and releasing either returns it to 1. J loads EndScene, or Stage2 from
/// the pause menu. Without cheat mode, the same keys change nothing.
/// </summary>
public class DebugKeyTests
{
    [Fact]
    public void CheatingKeysChangeTheSpeedAndJumpToTheEnding()
    {
        using (SceneRun run = new SceneRun("Stage1", cheat: true))
        {
            // Each RunUntil call gets the same key list, so every checkpoint falls inside or
            // between the holds: 0.8 s is during LeftControl, 1.1 s is after it, 1.4 s is during S
            // and 1.7 s is after it.
            string[] keys = { "LeftControl@0.5-0.9", "S@1.2-1.5" };
            run.RunUntil(0.8f, keys);
            Assert.Equal(6f, Time.timeScale);
            run.RunUntil(1.1f, keys);
            Assert.Equal(1f, Time.timeScale);
            run.RunUntil(1.4f, keys);
            Assert.Equal(0.2f, Time.timeScale);
            run.RunUntil(1.7f, keys);
            Assert.Equal(1f, Time.timeScale);
            run.RunUntil(2.2f, "J@2");
            Assert.True(run.Saw("scene EndScene loaded"));
        }
    }

    [Fact]
    public void WithoutCheatingTheKeysDoNothing()
    {
        using (SceneRun run = new SceneRun("Stage1"))
        {
            run.RunUntil(0.8f, "LeftControl@0.5-0.9");
            Assert.Equal(1f, Time.timeScale);
            run.RunUntil(2.2f, "J@2");
            Assert.False(run.Saw("scene EndScene loaded"));
        }
    }

    [Fact]
    public void JInThePauseMenuLoadsTheNextStage()
    {
        using (SceneRun run = new SceneRun("Stage1", cheat: true))
        {
            run.RunUntil(2f, "Escape@1", "J@1.5");
            Assert.True(run.Saw("scene Stage2 loaded"));
            Assert.Equal(1f, Time.timeScale);
        }
    }
}
