// Builds the scene Stage6 as its scene file would: the stage controller (Stage6Function with its
// BGM AudioSource and title card), the objects its Start finds by name (S6BG, PS_SpeedLines,
// cloudSlow, HpMp, BlackBG, WhiteBG), the wave prefabs, the pigeon and boss portraits, and the
// boss "S6boss" (S6BossFunction, GhostEffect, Animator whose dashReady animation calls afterDash)
// under its inactive parent, with its overlays, shooters, pooled bullets and the walls.
using UnityEngine;
using B = global::Build;

public static class Stage6Scene
{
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
        GameObject gullBullet = Common.EnemyBullet("seagullBullet");
        // The shooters of seagull_b01 / b02 (they sit at x 7), the movers of flyingFish01 and
        // seagull_s03, and the HP of every wave enemy are the builder's choice: no name or field
        // settles them.
        stage.seagull_b01 = Foe("seagull_b01", 60);
        Shooter(stage.seagull_b01, gullBullet, "MolaPlayer", 5, 15f, 6, 0.8f, 2.5f);
        stage.seagull_b02 = Foe("seagull_b02", 60);
        Shooter(stage.seagull_b02, gullBullet, "MolaPlayer", 7, 8f, 5, 1f, 2f).shotStartPos = ShotToTarget.ShotStartPos.Wall;
        stage.seagull_b03 = Foe("seagull_b03", 60);
        S6seagull_b03 emitter = stage.seagull_b03.AddComponent<S6seagull_b03>();
        emitter.bullet = gullBullet;
        emitter.targetName = "MolaPlayer";
        emitter.shotTime = 1f;
        emitter.shotTimes = 3;
        emitter.bulletAmount = 5;
        emitter.intervalAngle = 15f;
        emitter.bulletMoveSpeed = 2f;
        // The fish leap out of the sea and fall back.
        stage.flyingFish01 = new[] { Flier("flyingFish01_0", -1.5f, 7f, -5f), Flier("flyingFish01_1", -0.5f, 8f, -5f) };
        GameObject diver = Foe("seagull_s03_0", 5);
        diver.AddComponent<ForwardMove_changeTarget>().With(d => { d.targetName = "MolaPlayer"; d.startTime = 0.5f; d.acceleration = 4f; });
        stage.seagull_s03 = new[] { diver, Flier("seagull_s03_1", -3.5f, -1.5f, 0.5f) };
        stage.flyingFish02 = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject fish = Foe("flyingFish02_" + i, 5);
            B.Animator(fish);
            fish.AddComponent<S6flyingFish02>();
            stage.flyingFish02[i] = fish;
        }
        stage.caution = B.Blank("caution");
        GameObject dashBullet = Common.EnemyBullet("skill04BossDashBullet02");
        stage.bossDash = new[] { Dash("skill04BossDash01", -6f, 90f, dashBullet), Dash("skill04BossDash02", 6f, 90f, dashBullet) };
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

    /// <summary>A wave enemy that can be shot and that the clear walls remove (monsterAbilityValue).</summary>
    private static GameObject Foe(string name, int hp)
    {
        GameObject prefab = Enemy(name);
        prefab.AddComponent<monsterAbilityValue>().hpMax = hp;
        return prefab;
    }

    /// <summary>A Foe of 5 HP moved by moveXYSpeed; ay bends its path.</summary>
    private static GameObject Flier(string name, float vx, float vy, float ay)
    {
        GameObject prefab = Foe(name, 5);
        moveXYSpeed move = prefab.AddComponent<moveXYSpeed>();
        move.moveSpeedX = vx;
        move.moveSpeedY = vy;
        move.accelerationY = ay;
        return prefab;
    }

    /// <summary>
    /// A boss dash, gone after 4 s: the body "skill04BossDash02" and, from 0.25 s to 0.75 s, the
    /// bullets "skill04BossDashBullet02" to both sides of its path, the names skill04dyingFish
    /// bursts on (objPool names its bullets after the prefab).
    /// </summary>
    private static GameObject Dash(string name, float speedY, float angle, GameObject bullet)
    {
        GameObject dash = Leaves(name, 4f);
        Part("skill04BossDash02", dash, "Enemy2", 1.2f);
        dash.AddComponent<moveXYSpeed>().moveSpeedY = speedY;
        Shooter(dash, bullet, null, 2, 180f, 6, 0.1f, 3f, angle).shotTime = 0.25f;
        return dash;
    }

    /// <summary>A prefab that removes itself seconds after it appears (Suicide).</summary>
    private static GameObject Leaves(string name, float seconds)
    {
        GameObject prefab = B.Prefab(name);
        Suicide leave = prefab.AddComponent<Suicide>();
        leave.lifeTime = seconds;
        leave.destroy = true;
        return prefab;
    }

    /// <summary>A child that hurts on touch: sprite, trigger circle, tag.</summary>
    private static GameObject Part(string name, GameObject parent, string tag, float radius)
    {
        GameObject part = B.SpriteObj(name, parent);
        part.tag = tag;
        B.Circle(part, radius);
        return part;
    }

    /// <summary>
    /// ShotToTarget: times volleys interval apart of amount bullets gap degrees apart, aimed at
    /// target, or with no target at angle.
    /// </summary>
    private static ShotToTarget Shooter(GameObject go, GameObject bullet, string target, int amount, float gap, int times, float interval, float speed, float angle = 0f)
    {
        ShotToTarget shot = go.AddComponent<ShotToTarget>();
        shot.bullet = bullet;
        shot.targetName = target;
        shot.bulletAmount = amount;
        shot.intervalAngle = gap;
        shot.shotTimes = times;
        shot.shotInterval = interval;
        shot.bulletMoveSpeed = speed;
        shot.shotAngle = angle;
        return shot;
    }

    /// <summary>shotRand: times volleys 1 s apart of amount bullets within spread degrees of the player.</summary>
    private static void Spray(GameObject go, GameObject bullet, int amount, float spread, int times, float speed)
    {
        shotRand shot = go.AddComponent<shotRand>();
        shot.bullet = bullet;
        shot.targetName = "MolaPlayer";
        shot.bulletAmount = amount;
        shot.intervalAngle = spread;
        shot.shotTimes = times;
        shot.bulletMoveSpeed = speed;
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
        // Builder's choice (no name settles them): skill01Shoter, skill02Shoter, skill03Shoter[0]
        // and [2], skill04Shoter[0] and [3], skill06Shoter[4] and [5], and the shooter of
        // skill01Shoter01.
        f.skill01Shoter = B.Obj("skill01Shoter", boss, false);
        Shooter(f.skill01Shoter, f.bulletWhite, "MolaPlayer", 3, 15f, 9999, 1f, 2f);
        GameObject wrapping = Common.EnemyBullet("s6Skillfb01Bullet");
        wrapping.AddComponent<s6Skillfb01>();
        f.skill01Shoter01 = B.Prefab("skill01Shoter01");
        f.skill01Shoter01.AddComponent<s6skillSuicide>();
        Shooter(f.skill01Shoter01, wrapping, null, 12, 30f, 8, 1f, 1.5f).angleIncrease = 10f;
        f.skill02Shoter = new[] { Leaves("skill02Shoter0", 2f), Leaves("skill02Shoter1", 2f), Leaves("skill02Shoter2", 6f), Leaves("skill02Shoter3", 6f) };
        Shooter(f.skill02Shoter[0], f.bulletAzure, "MolaPlayer", 7, 12f, 4, 0.3f, 2.5f);
        Spray(f.skill02Shoter[1], f.bulletBlue, 12, 40f, 2, 3f);
        for (int i = 2; i < 4; i++)
        {
            // The edge shooters cross from x 10 and fire away from their edge.
            f.skill02Shoter[i].AddComponent<moveXYSpeed>().moveSpeedX = -4f;
            Shooter(f.skill02Shoter[i], f.bulletWhite, null, 1, 0f, 30, 0.2f, 2f, i == 2 ? 270f : 90f);
        }
        GameObject laserShoter = B.Prefab("skill03Shoter1");
        laserShoter.AddComponent<MoveToPos>();
        LaserShoter shoter = laserShoter.AddComponent<LaserShoter>();
        shoter.bullet = f.laser;
        shoter.shotTime = 1f;
        shoter.shotTimes = 1;
        f.skill03Shoter = new[] { B.Obj("skill03Shoter0", boss, false), laserShoter, B.Obj("skill03Shoter2", boss, false) };
        // While the boss loops up or down, a curtain of bullets to the left.
        Shooter(f.skill03Shoter[0], f.bulletWhite, null, 1, 0f, 9999, 0.1f, 3f, 180f);
        Shooter(f.skill03Shoter[2], f.bulletBalck, null, 1, 0f, 9999, 0.1f, 3f, 180f);
        f.skill04Shoter = new GameObject[5];
        // The clone that the boss drags to x -9 is a dash; [3] is blown in by the wind (moveXYSpeed).
        f.skill04Shoter[0] = Dash("skill04Shoter0", 0f, 0f, Common.EnemyBullet("skill04DashBullet"));
        f.skill04Shoter[1] = B.Obj("skill04Shoter1", null, false).At(-6.2f, 0f);
        f.skill04Shoter[1].AddComponent<s6bossSkill04WaterDroplets>().With(d => { d.bullet = Common.EnemyBullet("waterDroplet"); d.targetName = "MolaPlayer"; d.shotTimes = 12; d.shotInterval = 0.4f; d.bulletAmount = 3; d.intervalAngle = 20f; d.bulletMoveSpeed = 3f; });
        f.skill04Shoter[2] = B.Obj("skill04Shoter2", null, false).At(-5.5f, 0f);
        f.skill04Shoter[2].AddComponent<skill04Wind>().bullets = Common.EnemyBullet("windBullet");
        f.skill04Shoter[3] = Common.EnemyBullet("skill04Shoter3");
        f.skill04Shoter[3].AddComponent<moveXYSpeed>().moveSpeedX = 3f;
        f.skill04Shoter[4] = B.Prefab("skill04Shoter4");
        skill04Fishing fishing = f.skill04Shoter[4].AddComponent<skill04Fishing>();
        fishing.laser = f.laser;
        fishing.dashBullet = Common.EnemyBullet("fishingDashBullet");
        Fly(fishing.dashBullet, 10f);
        // Feathers that the shooter re-places and re-enables each time the pool hands it out.
        GameObject feathers = B.Prefab("skill05Shoter0");
        feathers.AddComponent<S6skill05Shoterfeather>();
        Suicide2 back = feathers.AddComponent<Suicide2>();
        back.suicide = Suicide2.Suicide.recycle;
        back.lifeTime = 6f;
        for (int i = 0; i < 3; i++)
        {
            GameObject feather = Part("feather" + i, feathers, "EnemyBullet", 0.1f);
            feather.AddComponent<IamABullet>();
            Fly(feather, 2f + 0.6f * i);
        }
        f.skill05Shoter = new[] { feathers };
        f.skill06Shoter = new[] { Tails("skill06Shoter0", 3f), Tails("skill06Shoter1", -3f), Tails("skill06Shoter2", 1.5f), Common.EnemyBullet("skill06Rain"), Leaves("skill06Shoter4", 3f), Leaves("skill06Shoter5", 3f) };
        Shooter(f.skill06Shoter[4], f.bulletBlue, null, 24, 15f, 4, 0.5f, 2f).angleIncrease = 7.5f;
        Spray(f.skill06Shoter[5], f.bulletWhite, 20, 40f, 3, 3f);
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

    /// <summary>A forwardMove that stays on through the pool (each use re-reads its heading).</summary>
    private static void Fly(GameObject go, float speed)
    {
        forwardMove fly = go.AddComponent<forwardMove>();
        fly.moveSpeed = speed;
        fly.suicide = forwardMove.Suicide.dont;
    }

    /// <summary>A scene shooter whose children (S6Skill06Tail) glide from the right edge to their places in a row at y.</summary>
    private static GameObject Tails(string name, float y)
    {
        GameObject shoter = B.Obj(name, null, false);
        for (int i = 0; i < 4; i++)
        {
            S6Skill06Tail tail = Part("tail" + i, shoter, "Enemy2", 0.3f).At(-4.5f + 3f * i, y).AddComponent<S6Skill06Tail>();
            tail.startPos = new Vector3(8f, y, 0f);
            tail.moveSpeed = 2f;
        }
        return shoter;
    }
}
