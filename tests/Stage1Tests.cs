// Stage1 through the example's builders: the whole stage (cheat mode at debug speed), the player,
// and the pause / retry menu.
using System.IO;
using Steamworks;
using UnityEngine;
using Xunit;

public class Stage1Tests
{
    // LeftControl: timeScale 6 (125 s of waves in about 21 s); Z starts firing; Up then Down
    // brings the player level with the boss; Mouse0 moves the dialogues on without toggling fire.
    private static readonly string[] Keys =
    {
        "LeftControl@0.5-25", "Z@1", "UpArrow@21-21.5", "DownArrow@21.6-21.75", "Mouse0@22-24/0.5"
    };

    [Fact]
    public void TheStageRunsToTheBossWhoFallsThenStage2Loads()
    {
        using (SceneRun run = new SceneRun("Stage1", "Japanese", cheat: true))
        {
            run.RunUntil(32f, "LeftControl@0.5-32", "Z@1", "UpArrow@21-21.5", "DownArrow@21.6-21.75", "Mouse0@22-32/0.5");
            Assert.True(run.Saw("textBox: あら！迷子ですか？"));
            Assert.True(run.Saw("textBox: ...とにかく、これ以上進ませないからね！悪く思わないでよ！"));
            Assert.True(run.Saw("textBox: はぁ...手加減したとはいえ、まさか魚に負けるなんて。"));
            Assert.True(run.Saw("tipText1: ステージが難しすぎる場合は"));
            Assert.True(run.Saw("scene Stage2 loaded"));
            Assert.True(SteamUserStats.IsAchieved("Stage1_completed"));
            Assert.Contains("\"PassStage\":2", File.ReadAllText(run.SavePath));
            Assert.Empty(UnityStandIn.Engine.Errors);
        }
    }

    [Fact]
    public void ThePlayerMovesTogglesFireIsHurtByBulletsAndDies()
    {
        using (SceneRun run = new SceneRun("Stage1"))
        {
            Transform player = MolaControl.Instance.transform;
            run.RunUntil(1.1f, "DownArrow@0.5-1");
            Assert.Equal(-2f, player.position.y, 1);
            run.RunUntil(2.8f, "DownArrow@1.2-2", "Z@2.5");
            Assert.Equal(-3.5f, player.position.y);
            Assert.NotNull(GameObject.Find("BubblePlayerBullet"));
            run.RunUntil(5f, "Z@3");
            Assert.Null(GameObject.Find("BubblePlayerBullet"));

            // At the bottom edge no fish touches the player; the angelfish's aimed shots do.
            run.RunUntil(37f);
            Assert.Equal(5f, MolaControl.Instance.MolaHp, 1);
            run.RunUntil(39f);
            Assert.Equal(4f, MolaControl.Instance.MolaHp, 1);
            run.RunUntil(60f);
            Assert.True(MolaControl.Instance.MolaHp <= 0f);
            Assert.False(MolaControl.Instance.gameObject.activeSelf);
            Assert.Contains("dead", Runner.Summary());
            Assert.Empty(UnityStandIn.Engine.Errors);
        }
    }

    [Fact]
    public void EscapePausesAndResumesAndTheMenuReturnsToTheTitle()
    {
        using (SceneRun run = new SceneRun("Stage1", cheat: true))
        {
            // Into the boss fight, which drops hearts.
            run.RunUntil(26f, Keys);
            run.RunUntil(26.2f, "Escape@26.05");
            float paused = Stage1Chapter.Instance.S1gameTime;
            Assert.Equal(0f, Time.timeScale);
            Assert.True(run.Saw("PauseItem1: Return to title"));
            run.RunUntil(26.9f);
            Assert.Equal(paused, Stage1Chapter.Instance.S1gameTime);
            run.RunUntil(28f, "Escape@27");
            Assert.True(Stage1Chapter.Instance.S1gameTime > paused + 0.9f);
            // Escape, then Z on Continue.
            run.RunUntil(29f, "Escape@28.1", "Z@28.5");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(GameFunction.GameStatus.isPlaying, GameFunction.Instance.gameStatus);

            // Escape, Down to Return to title, Z; No is chosen first, Left moves to Yes, Z.
            run.RunUntil(29.5f, "Escape@29.1", "DownArrow@29.2", "Z@29.3");
            Assert.True(run.Saw("No: No"));
            int hearts = MolaControl.Instance.heartAmount;
            Assert.True(hearts > 0);
            run.RunUntil(32f, "LeftArrow@29.6", "Z@29.8");
            Assert.Equal("Stage1", UnityStandIn.Engine.CurrentScene);
            run.RunUntil(33f);
            Assert.True(run.Saw("scene TitleScene loaded"));
            Assert.Contains("\"HeartAmount\":" + hearts + ",", File.ReadAllText(run.SavePath));
            Assert.False(LessonFunction.Instance.stageBossFight);
        }
    }

    [Fact]
    public void AfterDeathRetryReloadsStage1()
    {
        using (SceneRun run = new SceneRun("Stage1"))
        {
            run.RunUntil(62f, "DownArrow@0.5-2");
            Assert.True(run.Saw("PauseItem0: Retry"));
            run.RunUntil(63f, "Z@62.2");
            Assert.Equal(2, run.Lines.FindAll(line => line.Contains("scene Stage1 loaded")).Count);
            Assert.True(MolaControl.Instance.gameObject.activeSelf);
            Assert.Equal(MolaControl.Instance.MolaMaxHp, MolaControl.Instance.MolaHp);
        }
    }
}
