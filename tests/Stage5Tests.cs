// Stage5 through the example's builders, in cheat mode at debug speed (LeftControl held).
using System.IO;
using Steamworks;
using UnityEngine;
using Xunit;

public class Stage5Tests
{
    // Mouse0 moves the dialogues on (Z would also toggle fire); Z starts firing after the boss talk.
    private static readonly string[] Keys = { "LeftControl@0.5-53", "Z@1", "Mouse0@30-53/0.5", "Z@42" };

    [Fact]
    public void WavesBossShowAndEveryPhaseLeadToStage6()
    {
        using (SceneRun run = new SceneRun("Stage5", cheat: true))
        {
            run.RunUntil(42f, Keys);
            Assert.True(run.Saw("textBox: Are you ready to cheer?"));
            Assert.True(run.Saw("textBox: On my stage, it's all about authentic, unscripted improvisation!"));
            // BossShow burnt out and left the boss on stage, now fighting.
            Assert.Null(GameObject.Find("BossShow"));
            Assert.Equal("Boss", GameObject.Find("S5Boss").tag);
            Assert.True(Stage5Function.Instance.bossFighting);

            // Phase 7: skill07Shoter's rings of green notes.
            run.RunUntil(46.5f, Keys);
            Assert.Equal("EnemyBullet", GameObject.Find("noteBullet_green").tag);
            run.RunUntil(53f, Keys);
            Assert.True(run.Saw("textBox: ...That was truly a heart-pounding performance."));
            Assert.True(run.Saw("textBox: I'll give you all a whale-style curtain call!"));
            Assert.True(run.Saw("scene Stage6 loaded"));
            Assert.True(SteamUserStats.IsAchieved("Stage5_completed"));
            Assert.Contains("\"PassStage\":6", File.ReadAllText(run.SavePath));
            Assert.Empty(UnityStandIn.Engine.Errors);
        }
    }

    [Fact]
    public void GeyserBulletsFlyAtTheirOwnSpeed()
    {
        using (SceneRun run = new SceneRun("Stage5"))
        {
            // The boss's water shoter on its own: its geyser erupts 3 s after it is switched on.
            run.RunUntil(0.5f);
            Stage5Function.Instance.boss.GetComponent<S5BossFunction>().skill04Shoter.SetActive(true);
            run.RunUntil(3.6f);
            GameObject bullet = GameObject.Find("waterBall_big");
            Vector3 start = bullet.transform.position;
            run.RunUntil(3.7f);
            Assert.InRange((bullet.transform.position - start).magnitude / 0.1f, 5.9f, 7.2f);
        }
    }
}
