// Stage6 through the example's builders, in cheat mode at debug speed (LeftControl held).
using System.IO;
using Steamworks;
using UnityEngine;
using Xunit;

public class Stage6Tests
{
    // Mouse0 moves the dialogues on (Z would also toggle fire); Z starts firing after the boss talk.
    private static readonly string[] Keys = { "LeftControl@0.5-40", "Mouse0@1-25/0.5", "Z@25.5" };

    [Fact]
    public void WavesTalksAndEveryBossPhaseLeadToTheEnding()
    {
        using (SceneRun run = new SceneRun("Stage6", cheat: true))
        {
            run.RunUntil(25.5f, Keys);
            // The scene keeps the script's chapter times: the intro flight and talk come first.
            Assert.True(run.Saw("textBox: Coo!"));
            // Every line of the boss talk shows, though the clock stops when it starts.
            Assert.True(run.Saw("textBox: Save your energy!"));
            Assert.True(run.Saw("textBox: Coo > <"));
            Assert.True(run.Saw("textBox: Let me make you experience your ignorance firsthand!"));
            Assert.True(Stage6Function.Instance.bossFighting);
            // Phase 1's skill01Shoter01 fires its wrapping bullets (s6Skillfb01).
            Assert.Equal("EnemyBullet", GameObject.Find("s6Skillfb01Bullet").tag);

            // Phases 3 to 5 fly with afterimages on.
            bool ghosts = false;
            for (float t = 26f; t <= 35f; t += 0.5f)
            {
                run.RunUntil(t, Keys);
                ghosts |= GameObject.Find("S6bossGhost") != null;
            }
            Assert.True(ghosts);
            // The survival phase's countdown started from afterDash (40 HP in cheat mode).
            Assert.True(run.Saw("timeText: 0.4"));
            Assert.True(run.Saw("timeText: 0"));

            run.RunUntil(53f, Keys);
            Assert.True(run.Saw("scene EndScene loaded"));
            Assert.True(SteamUserStats.IsAchieved("Stage6_completed"));
            Assert.Contains("\"PassStage\":7", File.ReadAllText(run.SavePath));
            Assert.Empty(UnityStandIn.Engine.Errors);
        }
    }

    [Fact]
    public void SurvivalPhaseDashesSevenSecondsAfterThePhaseBreaks()
    {
        using (SceneRun run = new SceneRun("Stage6", cheat: true))
        {
            // Phase 8 counts its timeline once per physics step: the dash at 7 s, whose afterDash
            // (1 s later in the builder) shows the countdown.
            float t = 25.5f;
            run.RunUntil(t, Keys);
            while (S6BossFunction.Instance.skill < 8 && t < 40f)
            {
                run.RunUntil(t += 0.02f, Keys);
            }
            float start = Time.time;
            while (!run.Saw("timeText:") && t < 40f)
            {
                run.RunUntil(t += 0.02f, Keys);
            }
            Assert.InRange(Time.time - start, 7.8f, 8.3f);
        }
    }

    [Fact]
    public void TailMovesForwardBeforeItTurnsBack()
    {
        using (SceneRun run = new SceneRun("Stage6"))
        {
            run.RunUntil(0.5f);
            GameObject tail = new GameObject("tail");
            tail.AddComponent<S6skill09Tail>().moveSpeed = 2f;
            run.RunUntil(1f);
            Assert.InRange(tail.transform.position.x, 0.5f, 1.2f);
        }
    }

    [Fact]
    public void WrappingBulletLeavingTheTopComesInAtTheBottom()
    {
        using (SceneRun run = new SceneRun("Stage6"))
        {
            // A phase-1 boss that does nothing else, and a bullet just past the top with two wraps.
            run.RunUntil(0.5f);
            S6BossFunction boss = new GameObject("boss").AddComponent<S6BossFunction>();
            boss.enabled = false;
            boss.skill = 1;
            S6BossFunction.Instance = boss;
            GameObject bullet = new GameObject("bullet");
            bullet.transform.position = new Vector3(0f, 5.1f, 0f);
            bullet.AddComponent<s6Skillfb01>().times = 2;
            run.RunUntil(0.6f);
            Assert.Equal(2f, bullet.transform.position.x);
            Assert.Equal(-5f, bullet.transform.position.y);
        }
    }

    [Fact]
    public void WaterDropletReusedInTheFrameItWasPooledKeepsItsSpeed()
    {
        using (SceneRun run = new SceneRun("Stage6"))
        {
            // An emitter that fires one droplet straight up; the droplet goes back to the pool and
            // the re-enabled emitter fires it again in the next frame.
            run.RunUntil(0.5f);
            GameObject emitter = new GameObject("emitter");
            s6bossSkill04WaterDroplets drops = emitter.AddComponent<s6bossSkill04WaterDroplets>();
            drops.bullet = Common.EnemyBullet("droplet");
            drops.shotTimes = 1;
            drops.shotAngle = 90f;
            run.RunUntil(0.6f);
            GameObject droplet = GameObject.Find("droplet");
            objPool.GetInstance().RecycleObj(droplet);
            emitter.SetActive(false);
            emitter.SetActive(true);
            run.RunUntil(1.1f);
            Assert.InRange(droplet.transform.position.y, 0.4f, 0.6f);
        }
    }
}
