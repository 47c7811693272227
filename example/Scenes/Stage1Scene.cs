// Builds the scene Stage1 as its scene file would: the managers, the stage controller
// (Stage1Chapter with its BGM AudioSource and title card), the player and pause menu, the
// dialogue, the wave enemies with their bullets, and the orange boss (OrangeBossFight on a child
// of the inactive "Boss"). Backgrounds, tips and effects are blank placeholders.
using UnityEngine;

public static class Stage1Scene
{
    public static void Build()
    {
        SceneKit kit = Common.Managers();
        Common.Covers(kit);
        Common.ClearWalls(26f);
        Common.Dialogue(kit);
        kit.DialogBox.transform.localScale = new Vector3(-40f, 1f, 1f);
        kit.MolaCharacter.SetActive(false);

        GameObject stage = global::Build.SpriteObj("Stage1Chapter", null, true, 0f).At(-4f, 1.5f);
        stage.AddComponent<AudioSource>().clip = global::Build.Clip("stage1BGM", 120f);
        Stage1Chapter chapter = stage.AddComponent<Stage1Chapter>();
        Common.PlayerAndPause(kit, stage);
        Common.Bullets(kit.Player);

        chapter.tipMovePic = global::Build.Sprites("tipMovePic", 4);
        chapter.stage1BossBGM = global::Build.Clip("stage1BossBGM", 120f);
        chapter.PauseBlack = kit.PauseBlack;
        chapter.MolaMola = kit.Player;
        chapter.BlackBG = kit.BlackBG;
        chapter.WhiteBG = kit.WhiteBG;
        chapter.tip_move = global::Build.Blank("tip_move");
        chapter.BubbleUp = Enemy<BubbleUp>("BubbleUp", null, 0f, 0f);
        chapter.SardineGoGo = Enemy<SardineGoGo>("SardineGoGo", null, 0f, 0f);
        chapter.SardineRunOut = Enemy<RunOut>("SardineRunOut", null, 0f, 0f);
        chapter.BlueSeaBG = global::Build.SpriteObj("BlueSeaBG", null, false);
        chapter.BGMoveBeach = global::Build.SpriteObj("BGMoveBeach", null, false);
        chapter.BGMove1 = global::Build.SpriteObj("BGMove1", null, false);
        chapter.BGMove2 = global::Build.SpriteObj("BGMove2", null, false);

        chapter.Dialog = kit.Dialog;
        chapter.dialogBox = kit.DialogBox;
        chapter.textBox = kit.TextBox;
        chapter.MolaCharacter = kit.MolaCharacter;
        chapter.OrangeCharacter = kit.OrangeCharacter;
        chapter.tipPic = global::Build.SpriteObj("tipPic", null, false);
        GameObject tips = global::Build.Canvas("TipCanvas").gameObject;
        chapter.tipText = new[] { global::Build.Text("tipText0", tips), global::Build.Text("tipText1", tips) };

        chapter.SardineEnemy = Enemy<SardineEnemy>("SardineEnemy", "Enemy", 0.8f, 0.3f);
        chapter.Pterophyllum[0] = Enemy<PterophyllumOrangeMove>("PterophyllumOrange", "Enemy", 0.6f, 0.6f);
        chapter.Pterophyllum[0].GetComponent<PterophyllumOrangeMove>().bullet = Bullet<fowardBullets>("orangeFishBullet");
        chapter.Pterophyllum[1] = Enemy<PterophyllumOrangeMove2>("PterophyllumOrange2", "Enemy", 0.6f, 0.6f);
        chapter.Pterophyllum[1].GetComponent<PterophyllumOrangeMove2>().bullet = Bullet<fowardBullets>("orangeFishBullet2");
        chapter.Pterophyllum[2] = Enemy<PterophyllumPurpleMove>("PterophyllumPurple", "Enemy", 0.6f, 0.6f);
        chapter.Pterophyllum[2].GetComponent<PterophyllumPurpleMove>().bullet = Bullet<fowardBullets>("purpleFishBullet");
        chapter.Turtle = Enemy<TurtleMove>("Turtle", "Enemy", 1.2f, 0.9f);
        chapter.Turtle.GetComponent<TurtleMove>().bullet = Bullet<fowardBullets>("turtleBullet");
        chapter.Crab = Enemy<CrabMove>("Crab", "Enemy", 0.8f, 0.5f);
        chapter.Crab.GetComponent<CrabMove>().bullet = Bullet<fowardBullets>("crabBullet");
        // The rod's hook hangs 3.8 below the rod: its trigger there catches the player.
        chapter.Rod = Enemy<RodMove>("Rod", null, 0.4f, 0.4f);
        chapter.Rod.GetComponent<BoxCollider2D>().offset = new Vector2(0f, -3.8f);
        chapter.Boss = OrangeBoss(kit);
    }

    /// <summary>The inactive parent "Boss" off screen to the right; OrangeBossFight on its child.</summary>
    private static GameObject OrangeBoss(SceneKit kit)
    {
        GameObject parent = global::Build.Obj("Boss", null, false).At(8f, 0f);
        GameObject boss = global::Build.SpriteObj("OrangeBoss", parent);
        global::Build.Animator(boss);
        global::Build.Box(boss, 1.2f, 1.6f);
        OrangeBossFight fight = boss.AddComponent<OrangeBossFight>();
        fight.Tachie = global::Build.Blank("OrangeTachie");
        fight.skillStarPic = global::Build.Blank("skillStar");
        fight.WhiteBall = global::Build.Blank("WhiteBall");
        fight.Hpbar = global::Build.Image("BossHpbar", global::Build.Canvas("BossHpCanvas").gameObject);
        fight.BlackBG = global::Build.SpriteObj("SpellBlack", null, false, 0.5f);
        // The rising water's surface at the bottom: the boss's falling bullets[2] are its WaterBullets,
        // which raise it (OrangeYellowUp) and, from phase 4, splash on it (tag Enemy2, ParabolaBullets).
        fight.YellowWaterTop = global::Build.SpriteObj("YellowWaterTop", null, false).At(0f, -4.5f);
        fight.YellowWaterTop.tag = "Enemy2";
        fight.YellowWaterTop.AddComponent<OrangeYellowUp>();
        global::Build.Box(fight.YellowWaterTop, 14f, 0.5f);
        global::Build.Kinematic(fight.YellowWaterTop);
        fight.YellowWater = global::Build.SpriteObj("YellowWater", null, false);
        fight.MolaPlayer = kit.Player;
        fight.bullets[0] = Bullet<fowardBullets>("orangeBossBullet0");
        fight.bullets[1] = Bullet<forwardBullets_0>("orangeBossBullet1");
        fight.bullets[2] = Bullet<ParabolaBullets>("orangeBossBullet2");
        fight.bullets[2].tag = "WaterBullets";
        return parent;
    }

    /// <summary>A prefab with its script, tag and a trigger box (width 0: no collider).</summary>
    private static GameObject Enemy<T>(string name, string tag, float width, float height) where T : Component
    {
        GameObject prefab = global::Build.Prefab(name, tag ?? "Untagged");
        if (width > 0f)
        {
            global::Build.Box(prefab, width, height);
        }
        prefab.AddComponent<T>();
        return prefab;
    }

    /// <summary>An enemy bullet: tag EnemyBullet, trigger, its moving script.</summary>
    private static GameObject Bullet<T>(string name) where T : Component
    {
        return Common.Bullet<T>(name, 0.1f);
    }
}
