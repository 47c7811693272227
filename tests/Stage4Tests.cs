// Stage4 through the example's builders, in cheat mode at debug speed (LeftControl held). Cheat
// mode does not shorten the chest (850 + 750 hits), so this run is longer than the others.
using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

public class Stage4Tests
{
    // Mouse0 moves the dialogues on (Z would also toggle fire); Z starts firing after the boss talk.
    private static readonly string[] Keys = { "LeftControl@0.2-120", "Z@1", "Mouse0@95-120/0.5", "Z@106" };

    [Fact]
    public void BackgroundBringsTheChestThenTheBossFallsAndStage5Loads()
    {
        using (SceneRun run = new SceneRun("Stage4", cheat: true))
        {
            // The puffer on the background has shot its spines; then the background met triggerBoss
            // and stopped where a boss retry puts it, and the chest fights.
            run.RunUntil(30f, Keys);
            Assert.Equal("EnemyBullet", GameObject.Find("cycleBullet_yellow(Clone)").tag);
            run.RunUntil(45f, Keys);
            Assert.InRange(GameObject.Find("backGround_move").transform.position.x, -97.4f, -97.2f);
            Assert.True(stage4Function.Instance.bossFighting);
            Assert.True(GameObject.Find("chestHpbar").GetComponent<UnityEngine.UI.Image>().fillAmount < 1f);

            run.RunUntil(120f, Keys);
            Assert.True(run.Saw("textBox: ...Who's disturbing my sleep?"));
            Assert.True(run.Saw("textBox: If you want to fight... then let's fight..."));
            // The survival phase counted down to zero before the boss fell.
            Assert.Contains(run.Lines, line => line.EndsWith("timeText: 0"));
            Assert.True(run.Saw("textBox: ...I just want to sleep."));
            Assert.True(run.Saw("scene Stage5 loaded"));
            Assert.True(SteamUserStats.IsAchieved("Stage4_completed"));
            Assert.Contains("\"PassStage\":5", File.ReadAllText(run.SavePath));
            Assert.Empty(UnityStandIn.Engine.Errors);
        }
    }

    [Fact]
    public void PufferSpineReusedFromThePoolMovesAgain()
    {
        using (SceneRun run = new SceneRun("Stage4", cheat: true))
        {
            run.RunUntil(0.5f);
            GameObject prefab = Common.EnemyBullet("spine");
            GameObject spine = objPool.GetInstance().GetObj(prefab, Vector3.zero, Quaternion.identity);
            spine.AddComponent<PufferBulletsMove>().moveTime = 0.2f;
            run.RunUntil(1f);
            objPool.GetInstance().RecycleObj(spine);
            Assert.Same(spine, objPool.GetInstance().GetObj(prefab, Vector3.zero, Quaternion.identity));
            run.RunUntil(1.1f);
            Assert.True(spine.transform.position.x > 0f);
        }
    }

    [Fact]
    public void TentacleSegmentReusedFromThePoolIsAnEnemyAgain()
    {
        using (SceneRun run = new SceneRun("Stage4", cheat: true))
        {
            run.RunUntil(0.5f);
            GameObject prefab = Build.Prefab("tentacle", "Enemy");
            prefab.AddComponent<tantacleBullet>().cycleBullet_ink = Common.EnemyBullet("ink");
            GameObject segment = objPool.GetInstance().GetObj(prefab, Vector3.zero, Quaternion.identity);
            // Past 5 s it has shot its ink and turned background; then a clear wall recycles it.
            run.RunUntil(5.7f);
            Assert.Equal("BackGround", segment.tag);
            objPool.GetInstance().RecycleObj(segment);
            Assert.Same(segment, objPool.GetInstance().GetObj(prefab, Vector3.zero, Quaternion.identity));
            Assert.Equal("Enemy", segment.tag);
        }
    }

    [Fact]
    public void AnglerfishScrollInWholeAndDieOnScreenToThePlayersBullets()
    {
        using (SceneRun run = new SceneRun("Stage4", cheat: true))
        {
            // No anglerfish has met a clear wall on its way in; lophiiformes1 is just off the right edge.
            run.RunUntil(8f, "LeftControl@0.5-20", "Z@1");
            Lophiiformes[] anglers = Enumerable.Range(0, 4).Select(i => GameObject.Find("lophiiformes" + i).GetComponent<Lophiiformes>()).ToArray();
            Assert.All(anglers, angler => Assert.Equal(75, angler.hp));

            // Level with it, the player's bullets take its 75 HP while it is on screen.
            float x = 0f;
            for (float t = 8.6f; anglers[1] != null && t < 11f; t += 0.05f)
            {
                x = anglers[1].transform.position.x;
                run.RunUntil(t, "LeftControl@0.5-20", "Z@1", "DownArrow@8.5-8.6");
            }
            Assert.True(anglers[1] == null);
            Assert.Equal(0, anglers[1].hp);
            Assert.InRange(x, -6.7f, 6.7f);
            Assert.NotNull(GameObject.Find("item_star(Clone)"));
        }
    }

    [Fact]
    public void ChestSecondPhaseShowsASceneBlackCoverAndLeavesTheAsset()
    {
        using (SceneRun run = new SceneRun("Stage4", cheat: true))
        {
            // Each phase is cut to its last hit; the cover comes 2.5 s after phase one ends.
            float t = 45f;
            run.RunUntil(t, Keys);
            ChestMonster chest = GameObject.Find("chestMonster").GetComponent<ChestMonster>();
            chest.bossHp = 1;
            run.RunUntil(t += 1f, Keys);
            Assert.Equal(2, chest.skill);
            Assert.NotNull(GameObject.Find("BossBlackBG(Clone)"));

            chest.bossHp = 1;
            while (chest != null && t < 60f)
            {
                run.RunUntil(t += 0.1f, Keys);
            }
            Assert.Null(GameObject.Find("BossBlackBG(Clone)"));
            Assert.True(Resources.Load<GameObject>("BossBlackBG").activeSelf);
        }
    }
}
