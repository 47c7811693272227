// Stage3 through the example's builders, in cheat mode at debug speed (LeftControl held; the
// boss's third phase resets the time scale to 1, so it is pressed again after it).
using System.IO;
using Steamworks;
using Xunit;

public class Stage3Tests
{
    [Fact]
    public void WavesBossAndTalkLeadToStage4()
    {
        using (SceneRun run = new SceneRun("Stage3", cheat: true))
        {
            // Mouse0 moves the dialogue on (Z would also toggle fire); Z starts firing after each talk.
            run.RunUntil(64.5f, "LeftControl@0.2-55", "Z@1", "Mouse0@39.5-45/0.5", "Z@45.5",
                "LeftControl@57-64.5", "Mouse0@60-68/0.5");
            Assert.True(run.Saw("textBox: It seems my dad has already greeted you first!"));
            Assert.True(run.Saw("textBox: Shark!"));
            Assert.True(run.Saw("textBox: Why did I lose riding a shark to someone riding a sunfish?!"));
            Assert.True(run.Saw("textBox: I told you, you're not eating it!"));
            Assert.True(run.Saw("scene Stage4 loaded"));
            Assert.True(SteamUserStats.IsAchieved("Stage3_completed"));
            Assert.Contains("\"PassStage\":4", File.ReadAllText(run.SavePath));
            Assert.Empty(UnityStandIn.Engine.Errors);
        }
    }

    [Fact]
    public void TheBombSpendsOneMpAndIsRefusedWithoutIt()
    {
        using (SceneRun run = new SceneRun("Stage3"))
        {
            // MP starts at 0.9 and regenerates to 1 by 12 s; X bombs, and X again 4 s later is refused.
            run.RunUntil(12.5f, "X@12");
            Assert.InRange(MolaControl.Instance.MolaMp, 0f, 0.1f);
            Assert.NotNull(UnityEngine.GameObject.Find("OrangeWaterTop_player(Clone)"));
            run.RunUntil(17f, "X@16");
            Assert.InRange(MolaControl.Instance.MolaMp, 0.01f, 0.1f);
        }
    }
}
