// Builds the scene Stage3 as its scene file would: the stage controller stage3Function (BGM
// AudioSource, title card sprite), the dialogue with the boss and shark portraits, the sharks
// (shark1 and shark2, inactive, named as the scripts compare them), the shadow and caution, the wave
// prefabs with their scripts, and the boss (S3BossFight, inactive until 232 s) with its four
// ObjectPool components, its scene sharks and caution, and its bullets.
using UnityEngine;

public static class Stage3Scene
{
    public static void Build()
    {
        SceneKit kit = Common.Stage("stage3Function");
        GameObject stage = kit.Stage;

        stage3Function chapter = stage.AddComponent<stage3Function>();
        chapter.PauseBlack = kit.PauseBlack;
        chapter.MolaMola = kit.Player;
        chapter.BlackBG = kit.BlackBG;
        chapter.Dialog = kit.Dialog;
        chapter.dialogBox = kit.DialogBox;
        chapter.textBox = kit.TextBox;
        chapter.MolaCharacter = kit.MolaCharacter;
        chapter.OrangeCharacter = kit.OrangeCharacter;
        chapter.BossCharacter = global::Build.SpriteObj("BossCharacter", kit.Dialog, false).At(4.1f, -1.6f);
        chapter.SharkCharacter = global::Build.SpriteObj("SharkCharacter", kit.Dialog, false).At(4.1f, -1.6f);
        // The code default holds 6, but the dialogue reads bossEmotion[6]: the scene held 7.
        chapter.bossEmotion = global::Build.Sprites("bossEmotion", 7);
        chapter.stage3BGM = global::Build.Clip("stage3BGM", 240f);
        chapter.stage3BossBGM = global::Build.Clip("stage3BossBGM", 120f);
        chapter.stage3BossBGM1 = global::Build.Clip("stage3BossBGM1", 120f);

        chapter.shark1 = Shark("shark1").At(-13f, 0.7f);
        chapter.shark1.AddComponent<shark1Move>();
        chapter.shark2 = Shark("shark2").At(12.89f, 0.7f);
        chapter.shark2.AddComponent<shark2Move>();
        chapter.sharkShadow = global::Build.SpriteObj("sharkShadow").At(-22f, 0f);
        chapter.tipCaution = global::Build.SpriteObj("tipCaution", null, false);

        chapter.residue = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            chapter.residue[i] = global::Build.Prefab("residue" + i);
            chapter.residue[i].AddComponent<goDownOutResidue>();
            global::Build.Circle(chapter.residue[i], 0.2f);
        }
        chapter.pagrus01 = Pagrus("pagrus01", -3f);
        chapter.pagrus02 = Pagrus("pagrus02", 4f);
        chapter.pagrus03 = Enemy("pagrus03", 0.6f);
        chapter.pagrus03.AddComponent<pagrus03Move>().bloodBullet = Blood();
        chapter.pagrus04 = Enemy("pagrus04", 0.6f);
        chapter.pagrus04.AddComponent<pagrus04Move>();
        chapter.turtle01 = Enemy("turtle01", 1.2f);
        chapter.turtle01.AddComponent<turtle01Move>();
        chapter.seaStar01 = Enemy("seaStar01", 0.8f);
        seaStar01Move star = chapter.seaStar01.AddComponent<seaStar01Move>();
        star.bullets = Common.Bullet<seaStar01Bullet>("seaStar01Bullet");
        star.bullets_red = Common.Bullet<seaStar01BulletRed>("seaStar01BulletRed");
        GameObject ball = global::Build.Prefab("sharkSuckBall", "EnemyBullet");
        global::Build.Circle(ball, 0.2f);
        ball.AddComponent<sharkSuckBallMove>();
        chapter.sharkSuckBall = ball;

        chapter.boss = Boss();
    }

    /// <summary>A wave enemy: sprite, square trigger, tag Enemy (its script is added by the caller).</summary>
    private static GameObject Enemy(string name, float size)
    {
        GameObject prefab = global::Build.Prefab(name, "Enemy");
        global::Build.Box(prefab, size, size);
        return prefab;
    }

    /// <summary>A red sea bream that swims straight across (monsterAbilityValue, moveXYSpeed).</summary>
    private static GameObject Pagrus(string name, float speedX)
    {
        GameObject prefab = Enemy(name, 0.6f);
        monsterAbilityValue value = prefab.AddComponent<monsterAbilityValue>();
        value.hpMax = 10;
        value.dropStarAmount = 1;
        prefab.AddComponent<moveXYSpeed>().moveSpeedX = speedX;
        return prefab;
    }

    private static GameObject Blood()
    {
        GameObject blood = Common.EnemyBullet("bloodBullet");
        blood.AddComponent<forwardMove>().moveSpeed = 3f;
        return blood;
    }

    /// <summary>A scene shark: inactive, tag Enemy, a trigger that pagrus03 and the suction balls meet.</summary>
    private static GameObject Shark(string name)
    {
        GameObject shark = global::Build.SpriteObj(name, null, false);
        shark.tag = "Enemy";
        global::Build.Box(shark, 2.4f, 1f);
        global::Build.Kinematic(shark);
        return shark;
    }

    /// <summary>A fork: forkBulletParentMove with the tail it sprays from.</summary>
    private static GameObject Fork(string name)
    {
        GameObject fork = Common.Bullet<forkBulletParentMove>(name);
        GameObject tail = global::Build.Obj("tail", fork).At(-0.8f, 0f);
        fork.GetComponent<forkBulletParentMove>().tail = tail;
        return fork;
    }

    /// <summary>A scene object holding an ObjectPool of the given prefab.</summary>
    private static ObjectPool Pool(string name, GameObject prefab)
    {
        ObjectPool pool = global::Build.Obj(name).AddComponent<ObjectPool>();
        pool.prefab = prefab;
        return pool;
    }

    /// <summary>
    /// The boss (inactive, untagged until the fight), off screen right; S3BossFight sits on it with
    /// its ParticleSystem (the death burst) and Animator (attack, sharkAttack).
    /// </summary>
    private static GameObject Boss()
    {
        GameObject boss = global::Build.SpriteObj("boss", null, false).At(9f, 0.5f);
        global::Build.Animator(boss);
        boss.AddComponent<ParticleSystem>();
        global::Build.Box(boss, 3f, 3.5f);
        S3BossFight fight = boss.AddComponent<S3BossFight>();
        fight.Hpbar = global::Build.Image("bossHpbar", global::Build.Canvas("BossHp").gameObject);
        fight.BlackBG = global::Build.SpriteObj("bossBlackBG", null, false, 0.5f);
        fight.Tachie = global::Build.Prefab("Tachie");
        fight.Tachie.AddComponent<TachieAppear>();
        fight.skillStarPic = global::Build.Blank("skillStarPic");
        fight.whiteBall = global::Build.Blank("whiteBall");
        fight.tip_caution = global::Build.SpriteObj("tip_caution", null, false);
        // The builder's choice: phase 2's shark sweeps across at each eruption (shark2Move turns it off,
        // the next eruption on); phase 4's shark stays on the left, where the caution shows (shark1Move).
        fight.shark03 = Shark("shark03");
        fight.shark03.AddComponent<shark2Move>();
        fight.shark04 = Shark("shark04").At(-13f, 0.7f);
        fight.shark04.AddComponent<shark1Move>();

        fight.forkBullet01 = Pool("forkBullet01", Fork("forkBullet01"));
        GameObject bite = global::Build.Prefab("biteBullet01", "EnemyBullet");
        global::Build.Box(bite, 2f, 1f);
        bite.AddComponent<moveXYSpeed2>().moveSpeedX = 8f;
        bite.AddComponent<Suicide2>().lifeTime = 3f;
        fight.biteBullet01 = Pool("biteBullet01", bite);
        fight.forkBullet02 = Pool("forkBullet02", Fork("forkBullet02"));
        fight.forkBullet03 = Pool("forkBullet03", Fork("forkBullet03"));
        fight.forkBullet07 = Fork("forkBullet07");
        fight.biteTooth = global::Build.Prefab("biteTooth", "EnemyBullet");
        global::Build.Circle(fight.biteTooth, 0.2f);
        Suicide2 tooth = fight.biteTooth.AddComponent<Suicide2>();
        tooth.suicide = Suicide2.Suicide.gameObject;
        tooth.lifeTime = 1f;
        fight.blueBullet_goDown = Common.Bullet<ParabolaBullet>("blueBullet_goDown");
        return boss;
    }
}
