// The lessons through the example's builders: each runs to its end, saves its LessonClear flag
// and returns to the title; Lesson7's boss must be shot down; a death in a lesson retries it.
// In the shooting lesson's scene, shooters, the pool and fading bullets built on their own.
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

/// <summary>
/// Runs lesson scenes and checks how they end. Lessons 1 to 3 return to the title with exactly one
/// LessonClear flag saved. Lesson7's boss dies and saves flag 7, and a death or a Retry reloads the
/// scene. The remaining tests work inside a running Lesson3 scene: they build shooters, pooled
/// bullets and fading sprites, step the engine frame by frame, and check the pool, the bullet
/// angles and the final alpha.
/// </summary>
public class LessonTests
{
    /// <summary>
    /// Each row gives the scene, the lesson number handed to the run, and the index of the one
    /// LessonClear entry expected to be true.
    /// </summary>
    [Theory]
    [InlineData("Title/Lesson/Lesson1", 1, 0)]
    [InlineData("Title/Lesson/Lesson2", 1, 1)]
    [InlineData("Title/Lesson/Lesson3", 4, 4)]
    public void LessonEndsSavesItsClearAndReturnsToTitle(string scene, int lessonNo, int index)
    {
        using (SceneRun run = new SceneRun(scene, cheat: true, lesson: lessonNo))
        {
            // Holding LeftControl for the whole 7 s keeps the cheat speed-up on, so the lesson
            // ends inside the run.
            run.RunUntil(7f, "LeftControl@0-7");
            Assert.True(run.Saw("scene TitleScene loaded"));
            // All nine flags are compared, so a lesson that also set some other flag fails here
            // too.
            Assert.Equal(Enumerable.Range(0, 9).Select(i => i == index), SaveLoadFile.Load().LessonClear);
        }
    }

    // A shooter of the kind the shooting lesson (Lesson3) uses, built on its own: one shot of bullet.
    private static shotRand Spray(GameObject bullet)
    {
        // With shotTimes 1 the shooter fires one shot; every other setting keeps the component's
        // default.
        shotRand shot = new GameObject("shooter").AddComponent<shotRand>();
        shot.bullet = bullet;
        shot.shotTimes = 1;
        return shot;
    }

    [Fact]
    public void BulletReusedInTheFrameItWasRecycledTakesTheShootersSettings()
    {
        using (SceneRun run = new SceneRun("Title/Lesson/Lesson3", lesson: 6))
        {
            // Half a second of running comes first, so the scene's objects exist before the test
            // adds its own.
            run.RunUntil(0.5f);
            GameObject prefab = Common.EnemyBullet("reusedBullet");
            Spray(prefab);
            Engine.Step();
            GameObject bullet = GameObject.Find("reusedBullet");
            // A clear wall recycles it in the physics step; a shooter takes it again in that frame.
            objPool.GetInstance().RecycleObj(bullet);
            // The second shooter has acceleration 2. After the next step, the recycled bullet must
            // carry 2, not the first shooter's value.
            Spray(prefab).acceleration = 2f;
            Engine.Step();
            Assert.Equal(2f, bullet.GetComponent<forwardMove>().acceleration);
        }
    }

    [Fact]
    public void PoolHandsOutNoBulletThatDestroyedItselfWhenRecycled()
    {
        using (SceneRun run = new SceneRun("Title/Lesson/Lesson3", lesson: 6))
        {
            run.RunUntil(0.5f);
            GameObject prefab = Common.EnemyBullet("shortLived");
            GameObject first = objPool.GetInstance().GetObj(prefab, Vector3.zero, Quaternion.identity);
            // The bullet is marked to destroy its own GameObject and then recycled. After the
            // step, the pool must still hand out a live object for the same prefab.
            first.AddComponent<forwardMove>().suicide = forwardMove.Suicide.gameObject;
            objPool.GetInstance().RecycleObj(first);
            Engine.Step();
            Assert.True(objPool.GetInstance().GetObj(prefab, Vector3.zero, Quaternion.identity) != null);
        }
    }

    [Fact]
    public void AngleIncreaseTurnsEachVolleyFurther()
    {
        using (SceneRun run = new SceneRun("Title/Lesson/Lesson3", lesson: 6))
        {
            run.RunUntil(0.5f);
            ShotBullets shot = new GameObject("shooter").AddComponent<ShotBullets>();
            shot.bullet = Common.EnemyBullet("turningBullet");
            shot.shotTimes = 2;
            shot.shotInterval = 0.1f;
            // Two volleys 0.1 s apart, with shotAngle an empty range and speed fixed at 1. The
            // assertions expect the first volley at 90 degrees and the second at 180.
            shot.angleIncrease = 90f;
            shot.shotAngle = new FloatRange();
            shot.bulletMoveSpeed = new FloatRange { RangeStart = 1f, RangeEnd = 1f };
            Engine.Step();
            GameObject first = GameObject.Find("turningBullet");
            // Renaming the first bullet means the later Find can only return a bullet from the
            // second volley.
            first.name = "first";
            run.RunUntil(0.7f);
            // The third argument is the number of decimal places compared.
            Assert.Equal(90f, first.transform.eulerAngles.z, 3);
            Assert.Equal(180f, GameObject.Find("turningBullet").transform.eulerAngles.z, 3);
        }
    }

    [Fact]
    public void HeartBurstAimsAtTheNamedTarget()
    {
        using (SceneRun run = new SceneRun("Title/Lesson/Lesson3", lesson: 6))
        {
            run.RunUntil(0.5f);
            // The target at (0, 5) is found through shotHeart's targetName field.
            new GameObject("heartTarget").At(0f, 5f);
            shotHeart shot = new GameObject("shooter").AddComponent<shotHeart>();
            shot.bullet = Common.EnemyBullet("heartBullet");
            shot.targetName = "heartTarget";
            // One frame is enough for the burst to fire.
            Engine.Step();
            // The burst's first bullet heads along the aim, straight up at the target.
            Assert.Equal(90f, GameObject.Find("heartBullet").transform.eulerAngles.z, 3);
        }
    }

    [Fact]
    public void FadeInPausedHalfwayFadesFullyAfterThePause()
    {
        using (SceneRun run = new SceneRun("Title/Lesson/Lesson3", lesson: 6))
        {
            run.RunUntil(0.5f);
            // The 0.8 passed here is the alpha both fade tests expect once the fade is done.
            GameObject bullet = Build.SpriteObj("fadingBullet", null, true, 0.8f);
            bullet.AddComponent<AppearFadeIn>();
            // Escape pauses the lesson halfway through the fade; Escape in the pause menu resumes it.
            run.RunUntil(3f, "Escape@1", "Escape@2");
            // After the resume, the fade must still reach 0.8 instead of stopping where the pause
            // caught it.
            Assert.Equal(0.8f, bullet.GetComponent<SpriteRenderer>().color.a, 3);
        }
    }

    [Fact]
    public void FadeInCutShortFadesFullyWhenEnabledAgain()
    {
        using (SceneRun run = new SceneRun("Title/Lesson/Lesson3", lesson: 6))
        {
            run.RunUntil(0.5f);
            GameObject bullet = Build.SpriteObj("fadingBullet", null, true, 0.8f);
            bullet.AddComponent<AppearFadeIn>();
            run.RunUntil(1f);
            // Pooled halfway through its fade, then taken again.
            bullet.SetActive(false);
            bullet.SetActive(true);
            // The test expects the re-enabled fade to have reached 0.8 by 2.2 s.
            run.RunUntil(2.2f);
            Assert.Equal(0.8f, bullet.GetComponent<SpriteRenderer>().color.a, 3);
        }
    }

    [Fact]
    public void Lesson7BossShotDownThenTitle()
    {
        using (SceneRun run = new SceneRun("Title/Lesson/Lesson7", cheat: true, lesson: 7))
        {
            // LeftControl held until 1.3 s speeds time up and Z at 2 s starts firing. The run goes
            // to 36 s so the boss fight can end.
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
            // Without cheat mode the player is left to die. The loop advances a second at a time,
            // up to 60 s, until the Retry item is printed.
            run.RunUntil(9.5f, "Z@9");
            float t = 9.5f;
            while (!run.Saw("PauseItem0: Retry") && t < 60f)
            {
                t += 1f;
                run.RunUntil(t);
            }
            // The invariant culture keeps a dot as the decimal separator in the key string,
            // whatever the current culture is.
            run.RunUntil(t + 1f, "Z@" + (t + 0.2f).ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Two loads are expected: the first from the run's start and the second from Retry.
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
            // Polls every half second, up to 40 s, for the boss's death; each call repeats the
            // first call's Z@2 key.
            while (!run.Saw("] dead") && t < 40f)
            {
                run.RunUntil(t += 0.5f, "Z@2");
            }
            Assert.True(run.Saw("] dead"));
            // No clone of skill2bullets may remain after the death, while the prefab the boss
            // holds stays active.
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
            // The boss's bullet prefab is what the pool is asked for in the loop below.
            GameObject bullet = GameObject.Find("Lesson6BossBody").GetComponent<Lesson6BossFunction>().bullets;
            LessonFunction.Instance.bossFighting = false;
            GameFunction.Instance.ClearEnemy();
            run.RunUntil(5.7f);
            // Retry runs after the clear. Each of the 100 requests below must still get a live
            // bullet from the pool.
            Lesson6Function.Instance.Retry();
            run.RunUntil(5.8f);
            for (int i = 0; i < 100; i++)
            {
                Assert.True(objPool.GetInstance().GetObj(bullet, Vector3.zero, Quaternion.identity) != null);
            }
        }
    }
}
