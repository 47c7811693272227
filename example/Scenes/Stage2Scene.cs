// Builds the scene Stage2 as its scene file would: the stage controller Stage2Chapter (BGM
// AudioSource, title card sprite), the dialogue with the boss portrait, the backgrounds, the wave
// prefabs with their scripts, the fan (createAirBubble) that lifts the player out of the sea into
// the jump state, and the boss (S2BossFight, inactive until 125 s) with its bullets.
using UnityEngine;

public static class Stage2Scene
{
    public static void Build()
    {
        SceneKit kit = Common.Stage("Stage2Chapter");
        GameObject stage = kit.Stage;

        Stage2Chapter chapter = stage.AddComponent<Stage2Chapter>();
        chapter.PauseBlack = kit.PauseBlack;
        chapter.MolaMola = kit.Player;
        chapter.BlackBG = kit.BlackBG;
        chapter.Dialog = kit.Dialog;
        chapter.dialogBox = kit.DialogBox;
        chapter.textBox = kit.TextBox;
        chapter.MolaCharacter = kit.MolaCharacter;
        chapter.OrangeCharacter = kit.OrangeCharacter;
        chapter.BossCharacter = global::Build.SpriteObj("BossCharacter", kit.Dialog, false).At(4.1f, -1.6f);
        chapter.bossEmotion = global::Build.Sprites("bossEmotion", 6);
        chapter.stage2BGM = global::Build.Clip("stage2BGM", 150f);
        chapter.stage2BossBGM = global::Build.Clip("stage2BossBGM", 150f);
        chapter.tipPic = global::Build.Sprites("tipPic", 12);

        chapter.BackGroundItem = global::Build.SpriteObj("BackGroundItem");
        chapter.BackGrounddark = global::Build.SpriteObj("BackGrounddark");
        chapter.BackGroundBlue = global::Build.SpriteObj("BackGroundBlue", null, false).At(0f, -10f);

        GameObject greenBall = global::Build.Prefab("greenBall");
        greenBall.AddComponent<goDownOut>();
        global::Build.Circle(greenBall, 0.2f);
        chapter.greenBall = greenBall;
        chapter.island = global::Build.Prefab("island");
        chapter.island.AddComponent<slowMove>();
        // The flying fish (ExocoetusFly) leap from the sea and fall back: ParabolaBullets (spawn z 0:
        // mode 0) is the builder's choice.
        chapter.Exocoetus = Enemy("Exocoetus", 0.5f);
        chapter.Exocoetus.AddComponent<ParabolaBullets>();
        chapter.tip_xKey = Tip("tip_xKey");
        chapter.tip_upKey = Tip("tip_upKey");
        chapter.tip_downKey = Tip("tip_downKey");
        chapter.airUpFan = Fan();

        chapter.PterophyllumOrange = Enemy("PterophyllumOrange", 0.6f);
        chapter.PterophyllumOrange.AddComponent<PterophyllumOrangeAction>();
        chapter.PterophyllumPurple = Enemy("PterophyllumPurple", 0.6f);
        chapter.PterophyllumPurple.AddComponent<PterophyllumPurpleAction>();
        chapter.gorgasia = Enemy("gorgasia", 0.6f);
        chapter.gorgasia.AddComponent<Gorgasia>();
        chapter.seaStar = Enemy("seaStar", 0.8f);
        chapter.seaStar.AddComponent<SeaStar>();
        chapter.turtle = Enemy("turtle", 1.2f);
        chapter.turtle.AddComponent<TurtleAction>();
        chapter.jellyFish = Enemy("jellyFish", 0.6f);
        chapter.jellyFish.AddComponent<Je11yFish>();
        chapter.seaReef = Enemy("seaReef", 1f);
        chapter.seaReef.AddComponent<SeaReef>().deadPic = global::Build.Sprite("seaReefDead");
        chapter.seagull = Enemy("seagull", 0.6f);
        chapter.seagull.AddComponent<SeaGull>();

        chapter.boss = Boss();
    }

    /// <summary>A wave enemy: sprite, square trigger, tag Enemy (its script is added by the caller).</summary>
    private static GameObject Enemy(string name, float size)
    {
        GameObject prefab = global::Build.Prefab(name, "Enemy");
        global::Build.Box(prefab, size, size);
        return prefab;
    }

    private static GameObject Tip(string name)
    {
        GameObject prefab = global::Build.Prefab(name);
        Suicide suicide = prefab.AddComponent<Suicide>();
        suicide.destroy = true;
        return prefab;
    }

    /// <summary>The fan: a column-shaped trigger that drifts in and sends bubbles up (BubbleUp mode 0).</summary>
    private static GameObject Fan()
    {
        GameObject bubble = global::Build.Prefab("airBubble");
        bubble.AddComponent<BubbleUp>();
        GameObject fan = global::Build.Prefab("airUpFan");
        global::Build.Box(fan, 3f, 10f);
        fan.AddComponent<createAirBubble>().bubble = bubble;
        return fan;
    }

    /// <summary>
    /// The boss (inactive, untagged until the fight), off screen right; S2BossFight sits on it.
    /// The player stands at y -2.5 in the jump state while the boss hovers at y -1, so its trigger
    /// reaches down to the ground.
    /// </summary>
    private static GameObject Boss()
    {
        GameObject boss = global::Build.SpriteObj("boss", null, false).At(8f, -1f);
        global::Build.Animator(boss);
        global::Build.Box(boss, 3f, 4f);
        S2BossFight fight = boss.AddComponent<S2BossFight>();
        fight.Hpbar = global::Build.Image("bossHpbar", global::Build.Canvas("BossHp").gameObject);
        fight.BlackBG = global::Build.SpriteObj("bossBlackBG", null, false, 0.5f);
        fight.Tachie = global::Build.Prefab("Tachie");
        fight.Tachie.AddComponent<TachieAppear>();
        fight.skillStarPic = global::Build.Blank("skillStarPic");
        fight.whiteBall = global::Build.Blank("whiteBall");
        fight.tip_caution = global::Build.Blank("tip_caution");
        fight.mailBullet_big = Common.Bullet<fowardBullets>("mailBullet_big");
        fight.mailBullet_rotation = Common.Bullet<forwardBullet_rotation>("mailBullet_rotation");
        fight.blueBullet_goDown = Common.Bullet<ParabolaBullet>("blueBullet_goDown");
        fight.mailBullet_goDown = Common.Bullet<ParabolaBullet>("mailBullet_goDown");
        return boss;
    }
}
