// Builds the scene Stage5 as its scene file would: the stage controller Stage5Function (BGM
// AudioSource preset to stageBGM, title card sprite), the dialogue with the boss portrait, the wave
// prefabs that its timer spawns, the scenery it switches on (whales, particles), BossShow
// (BossBurnAnime), which brings in the boss, and the boss (S5BossFunction on the child "S5Boss" of
// an inactive parent) with its note bullets, shoters and the walls wall_x / wall_y that
// BounceMove_Wall bullets rebound from.
using UnityEngine;

public static class Stage5Scene
{
    public static void Build()
    {
        SceneKit kit = Common.Stage("Stage5Function");
        GameObject stage = kit.Stage;
        AudioSource bgm = stage.GetComponent<AudioSource>();

        Stage5Function f = stage.AddComponent<Stage5Function>();
        f.PauseBlack = kit.PauseBlack;
        f.MolaMola = kit.Player;
        f.BlackBG = kit.BlackBG;
        f.Dialog = kit.Dialog;
        f.dialogBox = kit.DialogBox;
        f.textBox = kit.TextBox;
        f.MolaCharacter = kit.MolaCharacter;
        f.OrangeCharacter = kit.OrangeCharacter;
        f.BossCharacter = global::Build.SpriteObj("BossCharacter", kit.Dialog, false).At(4.1f, -1.6f);
        f.bossEmotion = global::Build.Sprites("bossEmotion", 6);
        f.stageBGM = global::Build.Clip("stage5BGM", 240f);
        f.stageBossBGM = global::Build.Clip("stage5BossBGM", 180f);
        bgm.clip = f.stageBGM;

        Waves(f);
        f.Whale = new[] { Whale("Whale0", 1.5f), Whale("Whale1", -1.5f) };
        f.particleMist = Particles("particleMist", false);
        f.particleBubble = Particles("particleBubble", false);
        f.PS_fish = Particles("PS_fish", false);
        f.PS_star = Particles("PS_star", false);
        f.particleWhiteBall = Particles("particleWhiteBall", true);
        f.particleWhiteBall.AddComponent<BG5particle>();
        f.backGround = global::Build.SpriteObj("backGround");
        moveXYSpeed scroll = f.backGround.AddComponent<moveXYSpeed>();
        scroll.moveSpeedY = -9.698584f / 209f;
        scroll.endTime = 209f;
        f.lightStick = global::Build.SpriteObj("lightStick", null, false).At(0f, -6f);

        GameObject parent = global::Build.Obj("S5BossParent", null, false).At(3f, 0f);
        f.boss = Boss(parent, f.lightStick);
        f.BossShow = Show(parent);
        Walls();
    }

    /// <summary>The enemies that the timer spawns; each drifts on its way across and can be shot.</summary>
    private static void Waves(Stage5Function f)
    {
        f.Blobflsch01 = Standing("Blobflsch01", 1f, 100);
        f.Dasyatidae00 = new[] { Wave("Dasyatidae00_0", 1f, 30, -2.5f, 0f), Wave("Dasyatidae00_1", 1f, 30, -2.5f, -0.4f), Wave("Dasyatidae00_2", 1f, 30, -2.5f, 0.4f) };
        f.Sardine00 = Wave("Sardine00", 0.4f, 1, 4.5f, 0f);
        f.Pagrus01 = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            f.Pagrus01[i] = Wave("Pagrus01_" + i, 0.6f, 10, -2f, (i - 3.5f) * 0.5f);
        }
        f.Pagrus02 = new[] { Wave("Pagrus02_0", 0.6f, 10, -1.5f, 2f), null };
        f.Dasyatidae02 = new[] { null, Wave("Dasyatidae02_1", 1f, 20, -3f, 0f) };
        f.JellyFish_BG = new[] { Wave("JellyFish_BG0", 0.5f, 1, 0f, 1.2f, "BackGround"), null };
        f.JellyFish00 = new[] { Wave("JellyFish00_0", 0.6f, 15, 0f, 1f), null };
        f.Turtle00 = new[] { Wave("Turtle00_0", 1.2f, 60, -0.6f, -0.8f), Wave("Turtle00_1", 1.2f, 60, -0.6f, 0.8f) };
        f.SeaStar00 = new[] { Wave("SeaStar00_0", 0.7f, 20, -1.2f, 1f), Wave("SeaStar00_1", 0.7f, 20, -1.2f, -1f) };
        f.SeaStar01 = Standing("SeaStar01", 1f, 80);
        f.Pagrus03 = Wave("Pagrus03", 0.7f, 20, -1.5f, 0f);
        f.SeaStar02 = Standing("SeaStar02", 1f, 80);
        f.SeaStar03 = Wave("SeaStar03", 0.7f, 20, 2f, 0f);
        GameObject squid = Wave("Squid00", 0.8f, 20, 0f, 0f);
        Rigidbody2D body = squid.AddComponent<Rigidbody2D>();
        body.gravityScale = 0f;
        SquidMove swim = squid.AddComponent<SquidMove>();
        swim.thrust = 150f;
        swim.loopTime = 1f;
        f.Squid00 = squid;
    }

    /// <summary>A wave enemy: tag Enemy (or as given), square trigger, monsterAbilityValue, moved by moveXYSpeed.</summary>
    private static GameObject Wave(string name, float size, int hp, float speedX, float speedY, string tag = "Enemy")
    {
        GameObject prefab = global::Build.Prefab(name, tag);
        global::Build.Box(prefab, size, size);
        prefab.AddComponent<monsterAbilityValue>().hpMax = hp;
        moveXYSpeed move = prefab.AddComponent<moveXYSpeed>();
        move.moveSpeedX = speedX;
        move.moveSpeedY = speedY;
        return prefab;
    }

    /// <summary>An enemy that fades in where it is spawned (CreateMonsterPos) and leaves after 10 s.</summary>
    private static GameObject Standing(string name, float size, int hp)
    {
        GameObject prefab = global::Build.Prefab(name, "Enemy");
        global::Build.Box(prefab, size, size);
        prefab.AddComponent<CreateMonsterPos>().speed = 0.5f;
        prefab.AddComponent<monsterAbilityValue>().hpMax = hp;
        Suicide leave = prefab.AddComponent<Suicide>();
        leave.lifeTime = 10f;
        leave.destroy = true;
        return prefab;
    }

    private static GameObject Whale(string name, float y)
    {
        GameObject whale = global::Build.SpriteObj(name, null, false).At(14f, y);
        whale.AddComponent<moveXYSpeed>().moveSpeedX = -1.2f;
        return whale;
    }

    private static GameObject Particles(string name, bool active, GameObject parent = null)
    {
        GameObject go = global::Build.Obj(name, parent, active);
        go.AddComponent<ParticleSystem>();
        return go;
    }

    /// <summary>BossShow (inactive): focus, burn and boom particles; 1 s after burnTime it shows the boss.</summary>
    private static GameObject Show(GameObject bossParent)
    {
        GameObject show = global::Build.Obj("BossShow", null, false).At(3f, 0f);
        BossBurnAnime anime = show.AddComponent<BossBurnAnime>();
        anime.focus = Particles("focus", true, show);
        anime.burn = Particles("burn", true, show);
        anime.boom = Particles("boom", true, show);
        anime.boss = bossParent;
        anime.burnTime = 3f;
        anime.sizeSpeed = 0.5f;
        return show;
    }

    /// <summary>The boss "S5Boss" (S5BossFunction) under its parent, with its bullets and shoters.</summary>
    private static GameObject Boss(GameObject parent, GameObject lightStick)
    {
        GameObject boss = global::Build.SpriteObj("S5Boss", parent).At(3f, 0f);
        global::Build.Animator(boss);
        boss.AddComponent<ParticleSystem>();
        global::Build.Box(boss, 2.5f, 4f);
        S5BossFunction fight = boss.AddComponent<S5BossFunction>();
        fight.Tachie = global::Build.Prefab("S5BossTachie");
        fight.Tachie.AddComponent<TachieAppear>();
        fight.BlackBG = global::Build.SpriteObj("S5BossBlackBG", null, false, 0.5f);
        fight.Hpbar = global::Build.Image("S5BossHpbar", global::Build.Canvas("S5BossHp").gameObject);
        fight.skillStarPic = global::Build.Blank("skillStarPic");
        fight.lightStick = lightStick;
        fight.triangleLight = global::Build.SpriteObj("triangleLight", null, false);
        fight.cycleLight = new[] { global::Build.SpriteObj("cycleLight0", null, false), global::Build.SpriteObj("cycleLight1", null, false) };
        fight.noteBullet_red = Common.EnemyBullet("noteBullet_red");
        fight.noteBullet_green = Common.EnemyBullet("noteBullet_green");
        fight.noteBullet_blue = Common.EnemyBullet("noteBullet_blue");
        // The shoters' scripts are the builder's choice: the boss sings, so in phases 2 and 6 notes
        // stream in from the right (ShotMusicNote); phase 5 adds aimed notes, phase 7 rings of notes.
        fight.skill02Shoter = Notes("skill02Shoter", fight.noteBullet_blue, 2f);
        fight.skill06Shoter = Notes("skill06Shoter", fight.noteBullet_red, 1.5f);
        fight.skill05Shoter = global::Build.Obj("skill05Shoter", null, false).At(4.7f, 0f);
        shotRand aimed = fight.skill05Shoter.AddComponent<shotRand>();
        aimed.targetName = "MolaPlayer";
        aimed.bullet = fight.noteBullet_blue;
        aimed.shotTimes = 9999;
        aimed.bulletAmount = 3;
        aimed.bulletMoveSpeed = 2.5f;
        fight.skill07Shoter = global::Build.Obj("skill07Shoter", null, false).At(3f, 0f);
        ShotAround_basic rings = fight.skill07Shoter.AddComponent<ShotAround_basic>();
        rings.bulletObj = fight.noteBullet_green;
        rings.shotTimes = 9999;
        rings.shotInterval = 1.5f;
        rings.bulletAmount = 16;
        rings.bulletMoveSpeed = 1.5f;

        GameObject skill04 = global::Build.Obj("skill04Shoter", null, false);
        S5BossSkill04Shoter water = skill04.AddComponent<S5BossSkill04Shoter>();
        water.cautionTip = global::Build.SpriteObj("cautionTip", null, false);
        GameObject camera = global::Build.Obj("Main Camera").At(0f, 0f, -10f);
        camera.AddComponent<Camera>();
        water.cameraShake = camera;
        water.PS_waterUpper = Particles("PS_waterUpper", true, skill04);
        water.PS_waterBallFall = global::Build.Obj("PS_waterBallFall", skill04, false);
        water.bullet = new[] { Common.EnemyBullet("waterBall_blue"), Common.EnemyBullet("waterBall_white"), Common.EnemyBullet("waterBall_big") };
        fight.skill04Shoter = skill04;
        return boss;
    }

    /// <summary>An inactive shoter at the right edge that fires notes of the given bullet every loop seconds.</summary>
    private static GameObject Notes(string name, GameObject bullet, float loop)
    {
        GameObject shoter = global::Build.Obj(name, null, false).At(6.5f, 0f);
        ShotMusicNote notes = shoter.AddComponent<ShotMusicNote>();
        notes.bullet_Black = bullet;
        notes.shotTime_loop = loop;
        return shoter;
    }

    /// <summary>The walls that BounceMove_Wall bullets rebound from, matched by name.</summary>
    private static void Walls()
    {
        float[] x = { -7f, 7f, 0f, 0f };
        float[] y = { 0f, 0f, 4.2f, -4.2f };
        for (int i = 0; i < 4; i++)
        {
            GameObject wall = global::Build.Obj(i < 2 ? "wall_x" : "wall_y").At(x[i], y[i]);
            global::Build.Box(wall, i < 2 ? 0.4f : 15f, i < 2 ? 9f : 0.4f);
            global::Build.Kinematic(wall);
        }
    }
}
