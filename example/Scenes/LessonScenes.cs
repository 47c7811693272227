// Builds the lesson scenes Title/Lesson/Lesson1, Lesson2, Lesson3 and Lesson7 as their scene files would.
// Each lesson's controller is made before the player, so its Start runs first and MolaControl.Start
// then reloads the save and resets the player's HP (Lesson7 sets it again on its first Update).
// The pause menu gets no stage object: it falls back to Find("LessonFunction"), whose AudioSource
// plays the lesson music.
using UnityEngine;

/// <summary>
/// Builds each lesson scene from Setup, then the lesson's controller, then Finish, and fills the
/// controller's fields only after Finish has made the player and pause menu.
/// </summary>
public static class LessonScenes
{
    // Music assets outlive a scene, so a retried lesson finds its clip already playing.
    private static readonly AudioClip[] Bgm = { Build.Clip("lesson1Bgm", 120f), Build.Clip("lesson2Bgm", 120f), Build.Clip("lesson3Bgm", 120f), Build.Clip("lesson7Bgm", 120f) };

    public static void Lesson1()
    {
        // Unlike Common.Stage, Setup adds no clear walls and no BulletsFunction, so a lesson
        // relies on its own bullets and controllers.
        SceneKit kit = Setup();
        GameObject stage = Build.Obj("Lesson1Function");
        Lesson1Function lesson = stage.AddComponent<Lesson1Function>();
        Finish(kit);
        // PauseBlack and MolaMola come from kit fields that PlayerAndPause fills, so these
        // assignments must follow Finish or they would copy nulls.
        lesson.PauseBlack = kit.PauseBlack;
        lesson.MolaMola = kit.Player;
        lesson.BlackBG = kit.BlackBG;
        lesson.Dialog = kit.Dialog;
        lesson.dialogBox = kit.DialogBox;
        lesson.textBox = kit.TextBox;
        lesson.OrangeCharacter = kit.OrangeCharacter;
        lesson.gameTip = Build.Blank("gameTip");
        lesson.tipPic = Build.Sprites("tipPic", 4);
        // A lesson-only prefab tagged EnemyBullet with a 0.1 trigger circle, moved by
        // fowardBullets; it is not live until the controller instantiates it.
        GameObject bullet = Build.Prefab("bullet", "EnemyBullet");
        Build.Circle(bullet, 0.1f);
        bullet.AddComponent<fowardBullets>();
        lesson.bullet = bullet;
        lesson.clear = Build.Blank("clear");
        lesson.lessonBgm = Bgm[0];
    }

    public static void Lesson2()
    {
        SceneKit kit = Setup();
        // Lesson2's controller gets no player, dialogue or bullet fields, only the covers, tips,
        // clear marker and music.
        Lesson2Function lesson = Build.Obj("Lesson2Function").AddComponent<Lesson2Function>();
        Finish(kit);
        lesson.PauseBlack = kit.PauseBlack;
        lesson.BlackBG = kit.BlackBG;
        lesson.gameTip = Build.Blank("gameTip");
        lesson.tipPic = Build.Sprites("tipPic", 4);
        lesson.clear = Build.Blank("clear");
        lesson.lessonBgm = Bgm[1];
    }

    /// <summary>
    /// One scene for LessonNo 2-6: Start enables enemy[LessonNo - 2]. Each enemy is an inactive
    /// shooter at the right of the screen, built from the project's shooter scripts.
    /// </summary>
    public static void Lesson3()
    {
        SceneKit kit = Setup();
        Lesson3Function lesson = Build.Obj("Lesson3Function").AddComponent<Lesson3Function>();
        Finish(kit);
        lesson.PauseBlack = kit.PauseBlack;
        lesson.BlackBG = kit.BlackBG;
        lesson.clear = Build.Blank("clear");
        lesson.lessonBgm = Bgm[2];
        // The array must exist before Enemy runs, since Enemy stores each shooter at
        // lesson.enemy[index]; LessonNo 2 enables index 0 (the aimed shooter) and LessonNo 6
        // enables index 4 (the spray).
        lesson.enemy = new GameObject[5];

        ShotToTarget aimed = Enemy(lesson, 0).AddComponent<ShotToTarget>();
        aimed.targetName = "MolaPlayer";
        aimed.shotStartPos = ShotToTarget.ShotStartPos.Point;
        // Each shooter gets its own EnemyBullet prefab (tag EnemyBullet, 0.1 trigger circle,
        // IamABullet), so changing one lesson's bullet leaves the others alone.
        aimed.bullet = Common.EnemyBullet("lessonBullet0");
        aimed.shotTime = 6f;
        aimed.shotInterval = 1f;
        aimed.shotTimes = 20;
        aimed.bulletMoveSpeed = 3f;
        aimed.shotSound = true;

        ShotAround_basic ring = Enemy(lesson, 1).AddComponent<ShotAround_basic>();
        ring.bulletObj = Common.EnemyBullet("lessonBullet1");
        ring.shotTime = 6f;
        ring.shotInterval = 1.5f;
        ring.shotTimes = 18;
        ring.bulletAmount = 12;
        ring.bulletMoveSpeed = 2f;
        ring.shotSound = true;

        shotWallBullets wall = Enemy(lesson, 2).AddComponent<shotWallBullets>();
        wall.targetName = "MolaPlayer";
        wall.bullet = Common.EnemyBullet("lessonBullet2");
        wall.shotTime = 6f;
        wall.shotInterval = 1.5f;
        wall.shotTimes = 12;
        wall.bulletAmount = 5;
        wall.bulletMoveSpeed_V = 2.5f;
        wall.bulletMoveSpeed_H = 0.3f;
        wall.shotSound = true;

        // Only the two bullet prefabs are set here; every other setting of this shooter keeps the
        // default from its script.
        ShotMusicNote notes = Enemy(lesson, 3).AddComponent<ShotMusicNote>();
        notes.bullet_Black = Common.EnemyBullet("lessonBullet3");
        notes.bullet_White = Common.EnemyBullet("lessonBullet3w");

        shotRand spray = Enemy(lesson, 4).AddComponent<shotRand>();
        spray.targetName = "MolaPlayer";
        spray.shotStartPos = shotRand.ShotStartPos.Point;
        spray.bullet = Common.EnemyBullet("lessonBullet4");
        spray.shotTime = 6f;
        spray.shotInterval = 0.5f;
        spray.shotTimes = 36;
        spray.bulletAmount = 4;
        spray.intervalAngle = 30f;
        spray.bulletMoveSpeed = 3f;
        spray.shotSound = true;
    }

    /// <summary>LessonNo 7 and 8: the boss (parent inactive at (8.4, 2.4)) appears at 5 s and fights from 9 s.</summary>
    public static void Lesson7()
    {
        SceneKit kit = Setup();
        GameObject stage = Build.Obj("Lesson6Function");
        stage.AddComponent<AudioSource>();
        Lesson6Function lesson = stage.AddComponent<Lesson6Function>();
        Finish(kit);
        lesson.PauseBlack = kit.PauseBlack;
        lesson.MolaMola = kit.Player;
        lesson.BlackBG = kit.BlackBG;
        lesson.clear = Build.Blank("clear");
        lesson.lessonBgm = Bgm[3];

        // The parent starts inactive, so the boss body and its components stay dormant until the
        // controller activates lesson.boss.
        GameObject parent = Build.Obj("Lesson6Boss", null, false).At(8.4f, 2.4f);
        lesson.boss = parent;
        // Obj has already put the child at the parent's origin, and At then gives it the same
        // world point (8.4, 2.4), so its local position stays zero.
        GameObject body = Build.SpriteObj("Lesson6BossBody", parent).At(8.4f, 2.4f);
        body.AddComponent<ParticleSystem>();
        Build.Animator(body);
        Build.Circle(body, 1f);
        Lesson6BossFunction boss = body.AddComponent<Lesson6BossFunction>();
        boss.Tachie = Build.Blank("Lesson6BossTachie");
        // The boss has its own half-transparent cover, separate from the kit's BlackBG and from
        // the pause menu.
        boss.BlackBG = Build.SpriteObj("BossBlackBG", null, false, 0.5f);
        boss.Hpbar = Build.Image("BossHpbar", Build.Canvas("BossHp").gameObject);
        boss.bullets = Common.EnemyBullet("Lesson6BossBullet");
        // skill2bullets is a prefab asset, so its ShotAround_basic does nothing until the boss
        // instantiates it; each instance fires 10-bullet rings turned by 9 degrees per shot.
        GameObject skill2 = Build.Prefab("skill2bullets");
        ShotAround_basic ring = skill2.AddComponent<ShotAround_basic>();
        ring.bulletObj = Common.EnemyBullet("Lesson6BossBullet2");
        ring.shotTime = 2f;
        ring.shotInterval = 0.6f;
        ring.shotTimes = 999;
        ring.bulletAmount = 10;
        ring.startAngle_perShot = 9;
        ring.bulletMoveSpeed = 2f;
        ring.shotSound = true;
        boss.skill2bullets = skill2;
    }

    private static SceneKit Setup()
    {
        SceneKit kit = Common.Managers();
        Common.Covers(kit);
        // The false leaves the Orange portrait inactive inside the inactive Dialog.
        Common.Dialogue(kit, false);
        return kit;
    }

    private static void Finish(SceneKit kit)
    {
        // With a null stage the pause menu has no stage object of its own; kit.Player, kit.Mola
        // and kit.PauseBlack stay null until this call.
        Common.PlayerAndPause(kit, null);
    }

    private static GameObject Enemy(Lesson3Function lesson, int index)
    {
        // Every lesson enemy sits inactive at (5, 0) with a 0.4 trigger circle, tagged Enemy, and
        // has no Rigidbody2D of its own.
        GameObject enemy = Build.SpriteObj("LessonEnemy" + index, null, false).At(5f, 0f);
        enemy.tag = "Enemy";
        Build.Circle(enemy, 0.4f);
        lesson.enemy[index] = enemy;
        return enemy;
    }
}
