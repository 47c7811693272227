// The lessons through the example's builders: each runs to its end, saves its LessonClear flag
// and returns to the title; Lesson7's boss must be shot down; a death in a lesson retries it.
using System.Linq;
using UnityEngine;
using Xunit;

public class LessonTests
{
    [Theory]
    [InlineData("Title/Lesson/Lesson1", 1, 0)]
    [InlineData("Title/Lesson/Lesson2", 1, 1)]
    [InlineData("Title/Lesson/Lesson3", 4, 4)]
    public void LessonEndsSavesItsClearAndReturnsToTitle(string scene, int lessonNo, int index)
    {
        using (SceneRun run = new SceneRun(scene, cheat: true, lesson: lessonNo))
        {
            run.RunUntil(7f, "LeftControl@0-7");
            Assert.True(run.Saw("scene TitleScene loaded"));
            Assert.Equal(Enumerable.Range(0, 9).Select(i => i == index), SaveLoadFile.Load().LessonClear);
        }
    }

    [Fact]
    public void Lesson7BossShotDownThenTitle()
    {
        using (SceneRun run = new SceneRun("Title/Lesson/Lesson7", cheat: true, lesson: 7))
        {
            run.RunUntil(36f, "LeftControl@0-1.3", "Z@2");
            Assert.True(run.Saw("] dead"));
            Assert.True(run.Saw("scene TitleScene loaded"));
            Assert.True(SaveLoadFile.Load().LessonClear[7]);
        }
    }

    [Fact]
    public void DeathInLesson7RetriesTheLesson()
    {
        using (SceneRun run = new SceneRun("Title/Lesson/Lesson7", lesson: 7))
        {
            run.RunUntil(9.5f, "Z@9");
            float t = 9.5f;
            while (!run.Saw("PauseItem0: Retry") && t < 60f)
            {
                t += 1f;
                run.RunUntil(t);
            }
            run.RunUntil(t + 1f, "Z@" + (t + 0.2f).ToString(System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(2, run.Lines.Count(line => line.Contains("scene Title/Lesson/Lesson7 loaded")));
            Assert.True(MolaControl.Instance.gameObject.activeInHierarchy);
        }
    }

    [Fact]
    public void Lesson8BossDeathStopsItsPatternAndLeavesThePrefab()
    {
        using (SceneRun run = new SceneRun("Title/Lesson/Lesson7", cheat: true, lesson: 8))
        {
            float t = 2f;
            run.RunUntil(t, "LeftControl@0-1.3", "Z@2");
            Lesson6BossFunction boss = GameObject.Find("Lesson6BossBody").GetComponent<Lesson6BossFunction>();
            while (!run.Saw("] dead") && t < 40f)
            {
                run.RunUntil(t += 0.5f, "Z@2");
            }
            Assert.True(run.Saw("] dead"));
            Assert.Null(GameObject.Find("skill2bullets(Clone)"));
            Assert.True(boss.skill2bullets.activeSelf);
        }
    }

    [Fact]
    public void RetryDuringTheLesson7BossLeavesThePooledBulletsAlive()
    {
        using (SceneRun run = new SceneRun("Title/Lesson/Lesson7", cheat: true, lesson: 7))
        {
            // The boss shoots from 11 s (game time); its bullets are then cleared into the pool.
            run.RunUntil(5.5f, "LeftControl@0-1.3");
            GameObject bullet = GameObject.Find("Lesson6BossBody").GetComponent<Lesson6BossFunction>().bullets;
            LessonFunction.Instance.bossFighting = false;
            GameFunction.Instance.ClearEnemy();
            run.RunUntil(5.7f);
            Lesson6Function.Instance.Retry();
            run.RunUntil(5.8f);
            for (int i = 0; i < 100; i++)
            {
                Assert.True(objPool.GetInstance().GetObj(bullet, Vector3.zero, Quaternion.identity) != null);
            }
        }
    }
}
