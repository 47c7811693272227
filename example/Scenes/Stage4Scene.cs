// Builds the scene Stage4 as its scene file would: the stage controller stage4Function (BGM
// AudioSource, title card sprite), the dialogue with the boss portrait, the scrolling background
// (BGStopMove) that carries the chest and the stage's enemies and spawners (stage4Function has
// no waves of its own; createMonster spawners fire as they cross "progressTrigger"), the static
// "triggerBoss" that the background reaches at about 241 s (its stop leaves it at x -97.31, the
// retry snapshot), the chest fight (ChestMonster) and the boss "S4Boss" (Stage4Boss on its child,
// inactive and above the screen until the chest dies). Resources holds BossBlackBG.
using UnityEngine;
using UnityStandIn;

public static class Stage4Scene
{
    /// <summary>The background starts at x 0 and touches triggerBoss when it reaches x -96.51.</summary>
    private const float TriggerOffset = 97.51f;

    public static void Build()
    {
        // The right clear wall lies past everything on the background, so the anglerfish, which
        // remove themselves on any ClearWall, scroll in whole; the left one removes what has passed.
        SceneKit kit = Common.Stage("stage4Function", 106f);
        GameObject stage = kit.Stage;
        AudioSource bgm = stage.GetComponent<AudioSource>();
        global::Build.Resource("BossBlackBG", global::Build.Prefab("BossBlackBG"));

        stage4Function f = stage.AddComponent<stage4Function>();
        f.PauseBlack = kit.PauseBlack;
        f.MolaMola = kit.Player;
        f.BlackBG = kit.BlackBG;
        f.Dialog = kit.Dialog;
        f.dialogBox = kit.DialogBox;
        f.textBox = kit.TextBox;
        f.MolaCharacter = kit.MolaCharacter;
        f.OrangeCharacter = kit.OrangeCharacter;
        f.BossCharacter = global::Build.SpriteObj("BossCharacter", kit.Dialog, false).At(4.1f, -1.6f);
        f.bossEmotion = global::Build.Sprites("bossEmotion", 8);
        f.stageBGM = global::Build.Clip("stage4BGM", 180f);
        f.stageBossBGM = global::Build.Clip("stage4BossBGM", 180f);
        bgm.clip = f.stageBGM;

        GameObject background = global::Build.SpriteObj("backGround_move").At(0f, -0.2f);
        background.AddComponent<BGStopMove>().moveSpeedX = -0.4f;
        global::Build.Box(background, 1f, 10f).offset = new Vector2(TriggerOffset, 0f);
        global::Build.Kinematic(background);
        f.backGround_move = background;
        global::Build.Box(global::Build.Obj("triggerBoss"), 1f, 10f);
        global::Build.Box(global::Build.Obj("progressTrigger").At(8f, 0f), 1f, 10f);
        Waves(background, f);

        f.chestMonster = Chest(background);
        f.boss = Boss();
    }

    /// <summary>
    /// What the background brings in: anglerfish and chests on the sea floor, a puffer, and
    /// spawners that place enemies when they cross progressTrigger at the right edge of the screen.
    /// </summary>
    private static void Waves(GameObject background, stage4Function f)
    {
        // lophiiformes0 is the one on screen where the background stops (BossFight removes it on
        // a retry); the others have scrolled off to the left by then.
        float[] anglers = { 98f, 26f, 62f, 76f };
        for (int i = 0; i < anglers.Length; i++)
        {
            GameObject angler = global::Build.SpriteObj("lophiiformes" + i, background).At(anglers[i], -2.5f);
            angler.tag = "Enemy";
            global::Build.Box(angler, 1f, 1f);
            angler.AddComponent<Lophiiformes>();
            if (i == 0)
            {
                f.lophiiformes0 = angler;
            }
        }
        GameObject chest = global::Build.SpriteObj("chest", background).At(40f, -2.7f);
        global::Build.Animator(chest);
        global::Build.Box(chest, 1f, 0.8f);
        chest.AddComponent<chestOpen>();
        GameObject lightChest = global::Build.SpriteObj("chestLight", background).At(84f, -2.7f);
        global::Build.Animator(lightChest);
        global::Build.Box(lightChest, 1f, 0.8f);
        lightChest.AddComponent<chestOpenLight>().light = global::Build.SpriteObj("chestLightGlow", lightChest, false);

        GameObject fish = global::Build.Prefab("fish", "Enemy");
        global::Build.Box(fish, 0.6f, 0.6f);
        fish.AddComponent<monsterAbilityValue>().hpMax = 20;
        fish.AddComponent<moveXYSpeed>().moveSpeedX = -2f;
        // Spawners and chests lie short of x 105, which the stop brings to the right edge.
        float[] spawners = { 20f, 34f, 48f, 60f, 80f, 88f, 95f, 104f };
        for (int i = 0; i < spawners.Length; i++)
        {
            GameObject spawner = global::Build.Obj("createMonster" + i, background).At(spawners[i], 0f);
            global::Build.Box(spawner, 0.5f, 0.5f);
            createMonster create = spawner.AddComponent<createMonster>();
            create.monster = fish;
            create.pos = new Vector3(7.5f, i % 3 - 1.5f, 0f);
        }
        GameObject sardine = global::Build.Prefab("sardine", "Enemy");
        global::Build.Box(sardine, 0.5f, 0.3f);
        sardine.AddComponent<SardineEnemy>();
        GameObject school = global::Build.Obj("createMonsterLoop", background).At(64f, 0f);
        global::Build.Box(school, 0.5f, 0.5f);
        createMonsterLoop loop = school.AddComponent<createMonsterLoop>();
        loop.sardine = sardine;
        loop.duration = 6f;
        loop.loopTime = 0.5f;
        loop.burnPosXmin = 7f;
        loop.burnPosXmax = 8f;
        loop.burnPosYmin = -3f;
        loop.burnPosYmax = 3f;

        // The builder's choice: aiming fish that swim in to a column of places, one left out at
        // random (createMoveToRandPos gives them MoveToPos), and burst after 12 s.
        GameObject aimer = global::Build.Prefab("aimingFish", "Enemy");
        global::Build.Box(aimer, 0.6f, 0.6f);
        aimer.AddComponent<monsterAbilityValue>().hpMax = 20;
        ShotToTarget aim = aimer.AddComponent<ShotToTarget>();
        aim.targetName = "MolaPlayer";
        aim.bullet = Resources.Load<GameObject>("Prefabs/cycleBullet_red");
        aim.shotTime = 2f;
        aim.shotTimes = 6;
        aim.shotInterval = 1.5f;
        aim.bulletMoveSpeed = 2f;
        aimer.AddComponent<Suicide>().lifeTime = 12f;
        GameObject column = global::Build.Obj("createMoveToRandPos", background).At(100f, 0f);
        global::Build.Box(column, 0.5f, 0.5f);
        createMoveToRandPos spread = column.AddComponent<createMoveToRandPos>();
        spread.monster = aimer;
        spread.startPos = new Vector3(8f, 0f, 0f);
        spread.targetPos = new Vector3(4.5f, 2.4f, 0f);
        spread.posRandY = -1.6f;
        spread.monsterAmount = 3;
        spread.randCount = 1;

        // The puffer (its place is the builder's choice; no HP, so the right clear wall spares it):
        // the player in its alert range (pufferAlert on a child) or a hit sets off its rings of spines.
        GameObject puffer = global::Build.SpriteObj("puffer", background).At(70f, 1f);
        puffer.tag = "Enemy";
        global::Build.Animator(puffer);
        global::Build.Circle(puffer, 0.5f);
        puffer.AddComponent<pufferAttack>().cycleBullet_yellow = Resources.Load<GameObject>("Prefabs/cycleBullet_yellow");
        GameObject alert = global::Build.Obj("pufferAlert", puffer);
        global::Build.Circle(alert, 2.5f);
        alert.AddComponent<pufferAlert>();
    }

    /// <summary>
    /// The chest (first boss) on the background where it stops, at world (3.5, -1.2): "look" shows
    /// the state ChestMonsterLook until the next attack. Its aimed shots are off until phase one.
    /// </summary>
    private static GameObject Chest(GameObject background)
    {
        GameObject chest = global::Build.SpriteObj("chestMonster", background).At(3.5f + 97.31f, -1.2f);
        chest.tag = "Enemy";
        Animator animator = global::Build.Animator(chest);
        animator.AddEvent("look", 0f, null, "ChestMonsterLook");
        animator.AddEvent("attack", 0f, null, "ChestMonsterAttack");
        chest.AddComponent<ParticleSystem>();
        global::Build.Box(chest, 2.5f, 3f);
        ShotToTarget shot = chest.AddComponent<ShotToTarget>();
        shot.targetName = "MolaPlayer";
        shot.bullet = Common.EnemyBullet("chestBullet");
        shot.shotTimes = 9999;
        shot.shotInterval = 1.5f;
        shot.bulletAmount = 3;
        shot.intervalAngle = 15f;
        shot.bulletMoveSpeed = 2f;
        shot.enabled = false;

        ChestMonster monster = chest.AddComponent<ChestMonster>();
        monster.Tachie = Tachie("chestTachie");
        monster.Hpbar = global::Build.Image("chestHpbar", global::Build.Canvas("ChestHp").gameObject);
        monster.skillStarPic = global::Build.Blank("skillStarPic");
        GameObject tako01 = Enemy("Tako01", false);
        tako01.AddComponent<ChestTako01>().tako = TakoBody(tako01, 15);
        monster.Tako01 = tako01;
        GameObject tako02 = Enemy("Tako02", true);
        tako02.AddComponent<monsterAbilityValue>().hpMax = 15;
        tako02.AddComponent<forwardMove>().moveSpeed = 2f;
        tako02.AddComponent<ChestTako02>().bulletInk = Ink();
        monster.Tako02 = tako02;
        return chest;
    }

    /// <summary>S4Boss (inactive, above the screen) and the Stage4Boss child that fights.</summary>
    private static GameObject Boss()
    {
        GameObject parent = global::Build.Obj("S4Boss", null, false).At(3f, 7f);
        GameObject boss = global::Build.SpriteObj("S4BossBody", parent).At(3f, 7f);
        global::Build.Animator(boss);
        boss.AddComponent<ParticleSystem>();
        global::Build.Box(boss, 2.5f, 4f);
        Stage4Boss fight = boss.AddComponent<Stage4Boss>();
        fight.Tachie = Tachie("S4BossTachie");
        fight.BlackBG = global::Build.SpriteObj("S4BossBlackBG", null, false, 0.5f);
        GameObject hud = global::Build.Canvas("S4BossHp").gameObject;
        fight.Hpbar = global::Build.Image("S4BossHpbar", hud);
        fight.timeText = global::Build.Text("timeText", hud, false);
        fight.skillStarPic = global::Build.Blank("skillStarPic");
        fight.tentacleParent = global::Build.Obj("tentacleParent");

        fight.skill2Tako = Takos<s4Skill2Tako>("skill2Tako", 4, (t, i) =>
        {
            t.radiusX = 1.5f;
            t.radiusY = 1.5f;
            t.angle = i * 90f;
            t.angleIncrease = 60f;
            t.lifeTime = 16f;
            t.sound = i == 0;
        });
        GameObject skill4 = Enemy("skill4Tako", false);
        S4Skill4Tako tako4 = skill4.AddComponent<S4Skill4Tako>();
        tako4.tako = TakoBody(skill4, 20);
        tako4.cycleBullet_ink = Ink();
        tako4.bulletAcceleration = 0.5f;
        fight.skill4Tako = skill4;
        fight.skill6Tako = Takos<S4Skill6Tako>("skill6Tako", 2, (t, i) =>
        {
            t.radiusX = 0f;
            t.radiusY = 0f;
            t.radiusXadd = 0.6f;
            t.radiusYadd = 0.4f;
            t.radiusXmax = 3.5f;
            t.radiusYmax = 2.5f;
            t.angle = i * 180f;
            t.angleIncrease = i == 0 ? 70f : -70f;
        });
        fight.skill7Tako = Takos<S4Skill7Tako>("skill7Tako", 4, (t, i) =>
        {
            t.radiusX = 2.5f;
            t.radiusY = 2.5f;
            t.radiusXmax = 2.5f;
            t.radiusYmax = 2.5f;
            t.angle = i * 90f;
            t.angleIncrease = 40f;
            t.sound = i == 0;
        });
        GameObject bottom = global::Build.Prefab("tantacleBottom");
        global::Build.Box(bottom, 0.5f, 0.5f);
        tantacleBottom rise = bottom.AddComponent<tantacleBottom>();
        rise.tantacleBullet_red = Tentacle("tantacleBullet_red");
        rise.tantacleBullet_white = Tentacle("tantacleBullet_white");
        fight.tantacleBottom = rise.gameObject;
        return parent;
    }

    /// <summary>
    /// A root prefab with count "takos" children carrying T, set up by set(tako, index); they can
    /// be shot, and ClearEnemy (ClearWall) removes them between phases.
    /// </summary>
    private static GameObject Takos<T>(string name, int count, System.Action<T, int> set) where T : Component
    {
        GameObject root = Engine.Prefab(name);
        for (int i = 0; i < count; i++)
        {
            GameObject tako = global::Build.SpriteObj("takos", root);
            tako.tag = "Enemy";
            global::Build.Circle(tako, 0.3f);
            tako.AddComponent<monsterAbilityValue>().hpMax = 50;
            set(tako.AddComponent<T>(), i);
        }
        return root;
    }

    /// <summary>The visible, killable tako under a minion root; the root goes when it dies.</summary>
    private static GameObject TakoBody(GameObject root, int hp)
    {
        GameObject tako = global::Build.SpriteObj("tako", root);
        tako.tag = "Enemy";
        global::Build.Circle(tako, 0.3f);
        tako.AddComponent<monsterAbilityValue>().hpMax = hp;
        return tako;
    }

    private static GameObject Enemy(string name, bool body)
    {
        GameObject prefab = body ? global::Build.Prefab(name, "Enemy") : Engine.Prefab(name);
        if (body)
        {
            global::Build.Circle(prefab, 0.3f);
        }
        return prefab;
    }

    private static GameObject Tentacle(string name)
    {
        GameObject prefab = global::Build.Prefab(name, "Enemy");
        global::Build.Circle(prefab, 0.2f);
        prefab.AddComponent<tantacleBullet>().cycleBullet_ink = Ink();
        return prefab;
    }

    private static GameObject Tachie(string name)
    {
        GameObject prefab = global::Build.Prefab(name);
        prefab.AddComponent<TachieAppear>();
        return prefab;
    }

    /// <summary>The pooled ink bullet that Common registered under Resources "Prefabs/cycleBullet_ink".</summary>
    private static GameObject Ink()
    {
        return Resources.Load<GameObject>("Prefabs/cycleBullet_ink");
    }
}
