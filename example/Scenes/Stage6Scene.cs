// Builds the scene Stage6 as its scene file would: the stage controller (Stage6Function with its
// BGM AudioSource and title card), the objects its Start finds by name (S6BG, PS_SpeedLines,
// cloudSlow, HpMp, BlackBG, WhiteBG), the wave prefabs, the pigeon and boss portraits, and the
// boss "S6boss" (S6BossFunction, GhostEffect, Animator whose dashReady animation calls afterDash)
// under its inactive parent, with its overlays, shooters, pooled bullets and the walls.
using UnityEngine;
using B = global::Build;

public static class Stage6Scene
{
    /// <summary>
    /// The scene's chapter times. The code defaults cannot be the scene's: the intro dialogue
    /// starts at 15 s inside gameTime &lt; chapter[0], seagull_b02 comes at chapter[0] + 17 before
    /// chapter[1], and the chapter 3 spawns run to chapter[3] - 14 after chapter[2] + 23.
    /// </summary>
    public static readonly float[] Chapter = { 16f, 34f, 50f, 90f, 134f, 142f, 160f };

    /// <summary>Seconds from the dashReady trigger to the afterDash animation event.</summary>
    public const float DashTime = 1f;

    public static void Build()
    {
        SceneKit kit = Common.Managers();
        Common.Covers(kit);
        Common.ClearWalls();
        Common.Dialogue(kit, false);
        kit.MolaCharacter.SetActive(false);

        GameObject stageObject = B.SpriteObj("Stage6Function", null, true, 0f).At(-4f, 1.5f);
        AudioClip stageBGM = B.Clip("stage6BGM", 120f);
        stageObject.AddComponent<AudioSource>().clip = stageBGM;
        Stage6Function stage = stageObject.AddComponent<Stage6Function>();
        Common.PlayerAndPause(kit, stageObject);
        Common.Bullets(kit.Player);

        stage.chapter = (float[])Chapter.Clone();
        stage.stageCamera = B.Obj("Main Camera").At(0f, 0f, -10f);
        stage.stageBGM = stageBGM;
        stage.stageBossBGM = new[] { B.Clip("stage6BossBGM0", 16.725f), B.Clip("stage6BossBGM1", 120f) };
        stage.pauseBlack = kit.PauseBlack;
        B.SpriteObj("S6BG");
        B.Obj("PS_SpeedLines").AddComponent<ParticleSystem>();
        B.SpriteObj("cloudSlow").AddComponent<moveXYSpeed>();
        GameObject cloud = B.Obj("PS_cloud", null, false).At(9f, 0f);
        cloud.AddComponent<ParticleSystem>();
        stage.PS_cloud = new[] { cloud };
        stage.PS_throwOut = B.Obj("PS_throwOut", null, false);
        stage.cloudBig = B.SpriteObj("cloudBig").At(0f, 0f);
        stage.seaWave = B.SpriteObj("seaWave", null, false);
        stage.PS_featherDrop = B.Blank("PS_featherDrop");

        Waves(stage);
        Portraits(stage, kit);
        Boss(stage);
    }

    private static void Waves(Stage6Function stage)
    {
        stage.seagull_s01 = Gull("seagull_s01");
        stage.seagull_s02 = Gull("seagull_s02");
        stage.seagull_b01 = Enemy("seagull_b01");
        stage.seagull_b02 = Enemy("seagull_b02");
        stage.seagull_b03 = Enemy("seagull_b03");
        S6seagull_b03 emitter = stage.seagull_b03.AddComponent<S6seagull_b03>();
        emitter.bullet = Common.EnemyBullet("seagullBullet");
        emitter.targetName = "MolaPlayer";
        emitter.shotTime = 1f;
        emitter.shotTimes = 3;
        emitter.bulletAmount = 5;
        emitter.intervalAngle = 15f;
        emitter.bulletMoveSpeed = 2f;
        stage.flyingFish01 = B.Blanks("flyingFish01_", 2);
        stage.seagull_s03 = B.Blanks("seagull_s03_", 2);
        stage.flyingFish02 = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject fish = Enemy("flyingFish02_" + i);
            B.Animator(fish);
            fish.AddComponent<S6flyingFish02>();
            stage.flyingFish02[i] = fish;
        }
        stage.caution = B.Blank("caution");
        stage.bossDash = new[] { B.Blank("skill04BossDash01"), B.Blank("skill04BossDash02") };
        GameObject dying = Enemy("dyingFish");
        B.Kinematic(dying);
        dying.AddComponent<skill04dyingFish>().bullet = Common.EnemyBullet("dyingFishBullet");
        stage.dyingFish = dying;
    }

    private static GameObject Enemy(string name)
    {
        GameObject prefab = B.Prefab(name, "Enemy");
        B.Circle(prefab, 0.3f);
        return prefab;
    }

    private static GameObject Gull(string name)
    {
        GameObject prefab = Enemy(name);
        prefab.AddComponent<SeaGull>();
        return prefab;
    }

    private static void Portraits(Stage6Function stage, SceneKit kit)
    {
        stage.dialog = kit.Dialog;
        stage.dialogBox = kit.DialogBox;
        stage.textBox = kit.TextBox;
        stage.molaCharacter = kit.MolaCharacter;
        stage.orangeCharacter = kit.OrangeCharacter;
        stage.pigeonCharacter = B.SpriteObj("PigeonCharacter", kit.Dialog, false);
        stage.bossCharacter = B.SpriteObj("BossCharacter", kit.Dialog, false);
        // The scene held more than the code's 6: the intro reads pigeonEmotion[7].
        stage.pigeonEmotion = B.Sprites("pigeonEmotion", 8);
        stage.bossEmotion = B.Sprites("bossEmotion", 4);
    }

    private static void Boss(Stage6Function stage)
    {
        GameObject parent = B.Obj("S6bossParent", null, false);
        GameObject boss = B.SpriteObj("S6boss", parent);
        B.Box(boss, 2.4f, 2.4f);
        B.Animator(boss, ("dashReady", DashTime, "afterDash"));
        GhostEffect ghost = boss.AddComponent<GhostEffect>();
        ghost.ghostPrefab = B.Prefab("S6bossGhost");
        ghost.ghostPrefab.AddComponent<GhostFade>();
        stage.bossParent = parent;
        stage.boss = boss;

        S6BossFunction f = boss.AddComponent<S6BossFunction>();
        f.Tachie = B.Blank("S6BossTachie");
        f.BlackBG = B.SpriteObj("BossBlackBG", null, false);
        f.BossBG = B.SpriteObj("BossBG", null, false);
        GameObject hud = B.Canvas("BossCanvas").gameObject;
        f.Hpbar = B.Image("BossHpbar", hud);
        f.timeText = B.Text("timeText", hud, false);
        f.skillStarPic = B.Blank("skillStar");
        f.bulletColor = B.Sprites("bulletColor", 4);
        f.bulletBalck = Common.EnemyBullet("S6bulletBlack");
        f.bulletWhite = Common.EnemyBullet("S6bulletWhite");
        f.bulletBlue = Common.EnemyBullet("S6bulletBlue");
        f.bulletAzure = Common.EnemyBullet("S6bulletAzure");
        f.laser = Laser();
        f.cautionLine = B.Blank("cautionLine");
        f.dyingWhiteBall = B.SpriteObj("dyingWhiteBall", null, false);
        GameObject clearAir = B.Prefab("clearAirCenter", "ClearWall");
        B.Circle(clearAir, 0.001f);
        B.Kinematic(clearAir);
        clearAir.AddComponent<ClearAirBigger>();
        f.clearAirCenter = clearAir;
        f.PS_feather = B.Blanks("PS_feather", 2);

        // skill04Shoter, skill06Shoter and skill09bullet are longer than the code's defaults, as
        // the scene held them: the boss reads [4], [5] and [4] (skill09bullet[4] before Dead).
        f.skill01Shoter = B.Obj("skill01Shoter", boss, false);
        f.skill01Shoter01 = B.Blank("skill01Shoter01");
        f.skill02Shoter = B.Blanks("skill02Shoter", 4);
        GameObject laserShoter = B.Prefab("skill03Shoter1");
        laserShoter.AddComponent<MoveToPos>();
        LaserShoter shoter = laserShoter.AddComponent<LaserShoter>();
        shoter.bullet = f.laser;
        shoter.shotTime = 1f;
        shoter.shotTimes = 1;
        f.skill03Shoter = new[] { B.Obj("skill03Shoter0", boss, false), laserShoter, B.Obj("skill03Shoter2", boss, false) };
        f.skill04Shoter = new[] { B.Blank("skill04Shoter0"), B.Obj("skill04Shoter1", null, false), B.Obj("skill04Shoter2", null, false), B.Blank("skill04Shoter3"), B.Blank("skill04Shoter4") };
        GameObject feather = Common.EnemyBullet("skill05Feather");
        feather.AddComponent<forwardMove>().moveSpeed = 3f;
        f.skill05Shoter = new[] { feather };
        f.skill06Shoter = new[] { B.Obj("skill06Shoter0", null, false), B.Obj("skill06Shoter1", null, false), B.Obj("skill06Shoter2", null, false), Common.EnemyBullet("skill06Rain"), B.Blank("skill06Shoter4"), B.Blank("skill06Shoter5") };
        GameObject focus = B.Obj("focusPS", boss);
        focus.AddComponent<ParticleSystem>();
        f.focusPS = focus;
        GameObject burn = B.Obj("burnPS", boss);
        burn.AddComponent<ParticleSystem>();
        f.burnPS = burn;
        f.skill08Dasher = new[] { Dasher("skill08Dasher0"), Dasher("skill08Dasher1") };
        GameObject drop = Common.EnemyBullet("skill08feather");
        drop.AddComponent<S6skill07featherDropBullet>();
        f.skill08feather = new[] { drop };
        f.skill09bullet = new[] { Common.EnemyBullet("skill09bullet0"), Common.EnemyBullet("skill09bullet1"), B.Obj("skill09bullet2", boss), B.Obj("skill09bullet3", boss), B.SpriteObj("skill09spin", boss, false) };

        parent.At(9f, 3f);

        Wall("wall_x", -6.6f, 0f, 0.2f, 12f);
        Wall("wall_x", 6.6f, 0f, 0.2f, 12f);
        Wall("wall_y", 0f, 4.2f, 16f, 0.2f);
        Wall("wall_y", 0f, -4.2f, 16f, 0.2f);
    }

    /// <summary>A wall that BounceMove_Wall knows by name; bullets have no Rigidbody2D, so it has one.</summary>
    private static void Wall(string name, float x, float y, float width, float height)
    {
        GameObject wall = B.Obj(name).At(x, y);
        B.Box(wall, width, height);
        B.Kinematic(wall);
    }

    /// <summary>A laser (LaserAttack) whose child "line" is the part that hurts.</summary>
    private static GameObject Laser()
    {
        GameObject laser = B.Prefab("S6laser");
        laser.AddComponent<LaserAttack>();
        GameObject line = B.SpriteObj("line", laser).At(10f, 0f);
        B.Box(line, 20f, 1f);
        return laser;
    }

    private static GameObject Dasher(string name)
    {
        GameObject dasher = B.Prefab(name, "Enemy2");
        B.Box(dasher, 1.5f, 0.6f);
        s6bossSkill08Dasher move = dasher.AddComponent<s6bossSkill08Dasher>();
        move.moveSpeed = 12f;
        return dasher;
    }
}
