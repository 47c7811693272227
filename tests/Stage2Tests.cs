// Stage2 through the example's builders, in cheat mode at debug speed (LeftControl held).
using System.IO;
using Steamworks;
using UnityEngine;
using Xunit;

public class Stage2Tests
{
    // Keypad1 moves the dialogue on (Z would also toggle fire); Z starts firing after each talk.
    private static readonly string[] Keys =
    {
        "LeftControl@0.2-41", "Keypad1@2-3.5/0.5", "Z@4", "RightArrow@5-5.17",
        "Keypad1@24.5-30/0.5", "Z@30.5", "Keypad1@34-40/0.5"
    };

    [Fact]
    public void FanLiftsThePlayerThenTheBossFallsAndStage3Loads()
    {
        using (SceneRun run = new SceneRun("Stage2", cheat: true))
        {
            run.RunUntil(18f, Keys);
            // The flying fish leap from the sea as enemies.
            Assert.Equal("Enemy", UnityEngine.GameObject.Find("Exocoetus(Clone)").tag);
            run.RunUntil(20f, Keys);
            Assert.True(run.Saw("textBox: I'll support you well!"));
            // Touching the fan at x 0 lifted the player out of the sea; it now runs on the sea line.
            Assert.Equal(-2.5f, MolaControl.Instance.transform.position.y);

            run.RunUntil(40f, Keys);
            // Every line of the boss talk shows, though the clock stops when it starts.
            Assert.True(run.Saw("textBox: Are you filming Robinson Crusoe?"));
            Assert.True(run.Saw("textBox: No need to deny it!"));
            Assert.True(run.Saw("textBox: Coo... the boat's leaking."));
            Assert.True(run.Saw("textBox: How sneaky! You've got a fish to swim for you."));
            Assert.True(run.Saw("scene Stage3 loaded"));
            Assert.True(SteamUserStats.IsAchieved("Stage2_completed"));
            Assert.Contains("\"PassStage\":3", File.ReadAllText(run.SavePath));
            Assert.Empty(UnityStandIn.Engine.Errors);
        }
    }

    [Fact]
    public void WaveEnemiesSpawnedAtAnotherDepthStillSwim()
    {
        using (SceneRun run = new SceneRun("Stage2", cheat: true))
        {
            run.RunUntil(0.5f);
            // The spawn z picks the mode; these two have only mode 0.
            UnityEngine.GameObject jelly = UnityEngine.Object.Instantiate(Stage2Chapter.Instance.jellyFish, new UnityEngine.Vector3(0f, 2f, 1f), UnityEngine.Quaternion.identity);
            UnityEngine.GameObject purple = UnityEngine.Object.Instantiate(Stage2Chapter.Instance.PterophyllumPurple, new UnityEngine.Vector3(5f, 4f, 1f), UnityEngine.Quaternion.identity);
            run.RunUntil(1f);
            Assert.Empty(UnityStandIn.Engine.Errors);
            Assert.True(jelly.transform.position.y < 2f);
            Assert.True(purple.transform.position.y < 4f);
        }
    }

    [Fact]
    public void RetryAfterDyingAtTheBossGoesStraightToTheBoss()
    {
        using (SceneRun run = new SceneRun("Stage2", cheat: true))
        {
            // Through the boss talk (boss music reached), without firing at the boss.
            run.RunUntil(30.5f, "LeftControl@0.2-34", "Keypad1@2-3.5/0.5", "Keypad1@24.5-30/0.5");
            Assert.True(LessonFunction.Instance.stageBossFight);
            // Cheat mode heals 1 HP/s; take that away and leave one HP so the next hit kills.
            MolaControl.Instance.reMolaHp = 0f;
            MolaControl.Instance.MolaHp = 1f;
            run.RunUntil(35f, "LeftControl@0.2-34");
            Assert.False(MolaControl.Instance.gameObject.activeSelf);
            Assert.True(run.Saw("PauseItem0: Retry"));

            int reload = run.Lines.Count;
            run.RunUntil(40f, "Z@35.5", "LeftControl@36-40");
            string[] after = run.Lines.GetRange(reload, run.Lines.Count - reload).ToArray();
            Assert.Contains(after, line => line.Contains("scene Stage2 loaded"));
            Assert.DoesNotContain(after, line => line.Contains("textBox: Hehe!"));
            Assert.Contains(after, line => line.Contains("textBox: Coo!"));
            Assert.Equal(-2.5f, MolaControl.Instance.transform.position.y);
        }
    }

    // The gravity jump state, on the sea line, before the first wave and talk. No stage switches
    // to it; it needs a body that gravity moves (the builder's player body is kinematic, as the
    // other states move the transform themselves).
    private static Transform IntoGravityState()
    {
        MolaControl.Instance.ToState(MolaControl.Instance.molaJumpGravityState);
        MolaControl.Instance.GetComponent<Rigidbody2D>().isKinematic = false;
        MolaControl.Instance.transform.position = new Vector3(-4f, -2.5f, 0f);
        return MolaControl.Instance.transform;
    }

    [Fact]
    public void InTheGravityStateHeldUpJumpsOnceAndWJumpsAgainAfterLanding()
    {
        using (SceneRun run = new SceneRun("Stage2"))
        {
            run.RunUntil(0.5f);
            Transform player = IntoGravityState();
            // Up held for a second: one jump, back on the sea line while Up is still held.
            run.RunUntil(0.8f, "UpArrow@0.5-1.5");
            Assert.True(player.position.y > -2f);
            run.RunUntil(1.45f, "UpArrow@0.5-1.5");
            Assert.Equal(-2.5f, player.position.y);
            // Up let go, W jumps again.
            run.RunUntil(1.9f, "UpArrow@0.5-1.5", "W@1.7");
            Assert.True(player.position.y > -2f);
        }
    }

    [Fact]
    public void InTheGravityStateDownInTheAirOrFromACrouchKeepsThePlayerAirborne()
    {
        using (SceneRun run = new SceneRun("Stage2"))
        {
            run.RunUntil(0.5f);
            Transform player = IntoGravityState();
            // Down in the air, then let go in the air.
            run.RunUntil(0.8f, "UpArrow@0.5-0.6", "DownArrow@0.6-0.8");
            Assert.True(player.position.y > -2f);
            Assert.False(player.GetComponent<Animator>().GetBool("OrangeDown"));
            run.RunUntil(0.85f, "DownArrow@0.6-0.8");
            Assert.True(player.position.y > -2f);
            // Crouched on the ground, Up jumps with Down still held.
            run.RunUntil(1.6f, "DownArrow@1.5-2.1");
            Assert.True(player.GetComponent<Animator>().GetBool("OrangeDown"));
            run.RunUntil(2f, "DownArrow@1.5-2.1", "UpArrow@1.7-1.8");
            Assert.True(player.position.y > -2f);
            Assert.False(player.GetComponent<Animator>().GetBool("OrangeDown"));
        }
    }

    [Fact]
    public void InTheGravityStateMouse0TogglesFireAndMouse1OnlyBombs()
    {
        using (SceneRun run = new SceneRun("Stage2"))
        {
            run.RunUntil(0.5f);
            IntoGravityState();
            MolaControl.Instance.MolaMp = 1f;
            // Mouse1 is the bomb: it spends the MP and leaves fire off.
            run.RunUntil(0.7f, "Mouse1@0.6");
            Assert.True(MolaControl.Instance.MolaMp < 0.1f);
            Assert.False(MolaControl.Instance.isShoting);
            run.RunUntil(0.9f, "Mouse0@0.8");
            Assert.True(MolaControl.Instance.isShoting);
        }
    }
}
