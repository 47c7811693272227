// Stage3 through the example's builders, in cheat mode at debug speed (LeftControl held; the
// boss's third phase resets the time scale to 1, so it is pressed again after it).
using System.IO;
using Steamworks;
using UnityEngine;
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

    [Fact]
    public void AnOrangeShotMadeAtItsPlaceFliesForward()
    {
        using (SceneRun run = new SceneRun("Stage3"))
        {
            run.RunUntil(0.5f);
            // As ShootAround makes it: instantiated where it starts, its speed (5) in z.
            BulletsFunction.Instance.ShootAround(new Vector3(-2f, 0f, 0f), MolaControl.Instance.OrangeBullet, 1, 5f, 0f, 0.1f);
            run.RunUntil(1f);
            Assert.True(GameObject.Find("OrangePlayerBullet(Clone)").transform.position.x > 0f);
        }
    }

    [Fact]
    public void TheBombFruitFallsAsFarAtDoubleFrameTime()
    {
        using (SceneRun run = new SceneRun("Stage3"))
        {
            run.RunUntil(0.5f);
            float drop = FruitDrop(run, 0.5f);
            // Frames of 1/30 s: half as many frames for the same half second.
            Time.timeScale = 2f;
            Assert.InRange(FruitDrop(run, 0.25f), drop - 0.02f, drop + 0.02f);
        }
    }

    // How far a bomb fruit, let go without vertical speed, falls in the given real seconds.
    private static float FruitDrop(SceneRun run, float seconds)
    {
        OrangeBombBullet fruit = new GameObject("fruit").AddComponent<OrangeBombBullet>();
        run.RunUntil(Runner.Clock + 1f / 60f);
        fruit.speedY = 0f;
        float y = fruit.transform.position.y;
        run.RunUntil(Runner.Clock + seconds);
        return y - fruit.transform.position.y;
    }
}
