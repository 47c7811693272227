// The part that every scene file shares: the managers (GameFunction with its SteamManager,
// the persistent LessonFunction, SourceFunction, objPool, BulletsFunction), the player
// "MolaPlayer", the pause / retry menu "PauseBlack", the fade cover "BlackBG", the dialogue
// box and portraits, and the pooled prefabs that the scripts load from Resources.
using UnityEngine;
using UnityEngine.UI;

public sealed class SceneKit
{
    public GameFunction Game;
    public LessonFunction Lesson;
    public GameObject Player;
    public MolaControl Mola;
    public GameObject PauseBlack;
    public PauseMenu Pause;
    public GameObject BlackBG;
    public GameObject WhiteBG;
    public GameObject Dialog;
    public GameObject DialogBox;
    public Text TextBox;
    public GameObject MolaCharacter;
    public GameObject OrangeCharacter;
    public GameObject Stage;
}

public static class Common
{
    /// <summary>The managers every scene has. LessonFunction comes first: GameFunction.Start reads it.</summary>
    public static SceneKit Managers()
    {
        SceneKit kit = new SceneKit();
        Build.Obj("objPool").AddComponent<objPool>();
        GameObject lesson = Build.Obj("LessonFunction");
        lesson.AddComponent<AudioSource>();
        kit.Lesson = lesson.AddComponent<LessonFunction>();
        kit.Lesson.LessonFunctionObj = lesson;
        kit.Lesson.cheating = Scenes.Cheating;
        kit.Lesson.LessonNo = Scenes.LessonNo;

        GameObject steam = Build.Obj("SteamManager");
        GameObject game = Build.Obj("GameFunction");
        kit.Game = game.AddComponent<GameFunction>();
        kit.Game.steamManager = steam.AddComponent<SteamManager>();
        steam.AddComponent<SteamAchievements>();
        kit.Game.BubbleDeadAnimation = DeadAnimation("BubbleDeadAnimation");
        kit.Game.DeadAnimation = DeadAnimation("DeadAnimation");
        kit.Game.item_heart = Item("item_heart", "Item_hp");
        kit.Game.item_star = Item("item_star", "Item_mp");
        GameObject clear = Build.Obj("ClearEnemyBox", null, false);
        clear.tag = "ClearWall";
        Build.Box(clear, 40f, 30f);
        Build.Kinematic(clear);
        kit.Game.ClearEnemyBox = clear;

        GameObject sound = Build.Obj("SourceFunction");
        SourceFunction source = sound.AddComponent<SourceFunction>();
        source.choice = Sound("choice");
        source.enter = Sound("enter");
        source.rover = Sound("rover");
        source.error = Sound("error");
        source.isHit = Sound("isHit");
        source.shotBubble = Sound("shotBubble");
        source.shotBullets = Sound("shotBullets");
        source.shotLaser = Sound("shotLaser");
        source.EnemyDead = Sound("EnemyDead");
        source.BossDeadBomb = Sound("BossDeadBomb");
        source.underWater = Sound("underWater");
        source.splashWater = Sound("splashWater");

        PooledBullets();
        return kit;
    }

    /// <summary>
    /// The shared part of a stage: managers, covers, clear walls, dialogue, the stage object (BGM
    /// AudioSource, title card) named after its controller, the player, the pause menu and bullets.
    /// </summary>
    public static SceneKit Stage(string controller, float rightWall = 13f)
    {
        SceneKit kit = Managers();
        Covers(kit);
        ClearWalls(rightWall);
        Dialogue(kit, false);
        kit.Stage = Build.SpriteObj(controller, null, true, 0f).At(-4f, 1.5f);
        kit.Stage.AddComponent<AudioSource>();
        PlayerAndPause(kit, kit.Stage);
        Bullets(kit.Player);
        return kit;
    }

    /// <summary>A prefab that removes itself through the animation event AnimationEnd.</summary>
    private static GameObject DeadAnimation(string name)
    {
        GameObject prefab = Build.Prefab(name);
        prefab.AddComponent<BubbleDead>();
        Build.Animator(prefab, (null, 0.5f, "AnimationEnd"));
        return prefab;
    }

    private static GameObject Item(string name, string tag)
    {
        GameObject prefab = Build.Prefab(name, tag);
        prefab.AddComponent<itemMove>();
        Build.Circle(prefab, 0.2f);
        Build.Kinematic(prefab);
        return prefab;
    }

    private static GameObject Sound(string name)
    {
        GameObject prefab = Build.Prefab(name);
        prefab.AddComponent<AudioSource>().clip = Build.Clip(name, 0.5f);
        prefab.AddComponent<SoundAutoDestroy>();
        return prefab;
    }

    /// <summary>An enemy bullet: sprite, trigger, tag EnemyBullet, IamABullet.</summary>
    public static GameObject EnemyBullet(string name)
    {
        GameObject prefab = Build.Prefab(name, "EnemyBullet");
        Build.Circle(prefab, 0.1f);
        prefab.AddComponent<IamABullet>();
        return prefab;
    }

    /// <summary>What the scripts load by name from Resources "Prefabs/...".</summary>
    private static void PooledBullets()
    {
        GameObject bubble = Build.Prefab("BubblePlayerBullet", "PlayerBullet");
        bubble.AddComponent<PlayerBullet>();
        Build.Circle(bubble, 0.15f);
        Build.Kinematic(bubble);
        Build.Resource("Prefabs/BubblePlayerBullet", bubble);
        foreach (string color in new[] { "red", "yellow", "white", "green", "blue", "black" })
        {
            Build.Resource("Prefabs/cycleBullet_" + color, EnemyBullet("cycleBullet_" + color));
        }
        GameObject ink = EnemyBullet("cycleBullet_ink");
        ink.AddComponent<InkBullet>();
        Build.Resource("Prefabs/cycleBullet_ink", ink);
        Build.Resource("Prefabs/ink_0", Build.Blank("ink_0"));
        Build.Resource("Prefabs/ink_1", Build.Blank("ink_1"));
    }

    /// <summary>An enemy bullet moved by its own script (T): tag EnemyBullet, trigger; ClearWall removes it.</summary>
    public static GameObject Bullet<T>(string name, float radius = 0.12f) where T : Component
    {
        GameObject prefab = Build.Prefab(name, "EnemyBullet");
        Build.Circle(prefab, radius);
        prefab.AddComponent<T>();
        return prefab;
    }

    /// <summary>
    /// BulletsFunction with its bullet slots. Its callers pass each bullet's speed (dontMoveBullet:
    /// its lifetime) in the spawn z, which fowardBullets, forwardSpeedUp and dontMoveBullet read.
    /// </summary>
    public static BulletsFunction Bullets(GameObject player)
    {
        BulletsFunction bullets = Build.Obj("BulletsFunction").AddComponent<BulletsFunction>();
        bullets.molaPlayer = player;
        bullets.cycleBullet_white = EnemyBullet("cycleBullet_white");
        bullets.cycleBullet_red = EnemyBullet("cycleBullet_red");
        bullets.cycleBullet_green = EnemyBullet("cycleBullet_green");
        bullets.cycleBullet_green.AddComponent<cycleBulletGreen>();
        bullets.cycleBullet_blue = EnemyBullet("cycleBullet_blue");
        bullets.cycleBullet_yellow = EnemyBullet("cycleBullet_yellow");
        bullets.cycleBullet_black = EnemyBullet("cycleBullet_black");
        GameObject[][] slots = { bullets.forwardBullet_red, bullets.forwardBullet_yellow, bullets.forwardBullet_green, bullets.forwardBullet_blue, bullets.forwardBullet_white, bullets.dontMoveBullet_white };
        string[] names = { "forwardBullet_red", "forwardBullet_yellow", "forwardBullet_green", "forwardBullet_blue", "forwardBullet_white", "dontMoveBullet_white" };
        for (int s = 0; s < slots.Length; s++)
        {
            for (int i = 0; i < slots[s].Length; i++)
            {
                slots[s][i] = s < 5 ? Bullet<fowardBullets>(names[s] + i) : Bullet<dontMoveBullet>(names[s] + i);
            }
        }
        // The builder's choice: the turtle's green[2] shots spray green[1] to the sides (forwardBullets_2,
        // named for that slot), the jellyfish's dying ring white[3] leaves white bullets standing, and
        // the yellow[0] shots speed up to their speed.
        bullets.forwardBullet_green[2].AddComponent<forwardBullets_2>();
        bullets.forwardBullet_white[3].AddComponent<whiteBulletDontMove>();
        bullets.forwardBullet_yellow[0] = Bullet<forwardSpeedUp>("forwardBullet_yellow0");
        return bullets;
    }

    /// <summary>The fade cover BlackBG (alpha 1) and the white flash WhiteBG (alpha 0).</summary>
    public static void Covers(SceneKit kit)
    {
        kit.BlackBG = Build.SpriteObj("BlackBG", null, true, 1f);
        kit.WhiteBG = Build.SpriteObj("WhiteBG", null, true, 0f);
    }

    /// <summary>
    /// The clear walls just outside the play area (tag ClearWall; scripts also match the names
    /// clearWallLeft and clearWallTop): bullets and enemies that leave the screen are removed there.
    /// </summary>
    public static void ClearWalls(float right = 13f)
    {
        string[] names = { "clearWallLeft", "clearWallRight", "clearWallTop", "clearWallBottom" };
        Vector3[] places = { new Vector3(-13f, 0f, 0f), new Vector3(right, 0f, 0f), new Vector3(0f, 8f, 0f), new Vector3(0f, -8f, 0f) };
        for (int i = 0; i < 4; i++)
        {
            GameObject wall = Build.Obj(names[i]).At(places[i].x, places[i].y);
            wall.tag = "ClearWall";
            Build.Box(wall, i < 2 ? 2f : 28f + 2f * Mathf.Max(0f, right - 13f), i < 2 ? 18f : 2f);
            Build.Kinematic(wall);
        }
    }

    /// <summary>The dialogue: Dialog (inactive), its box and text, and the two portraits inside it.</summary>
    public static void Dialogue(SceneKit kit, bool orangeActive = true)
    {
        kit.Dialog = Build.Obj("Dialog", null, false);
        kit.DialogBox = Build.SpriteObj("dialogBox", kit.Dialog);
        kit.DialogBox.transform.localScale = new Vector3(40f, 1f, 1f);
        kit.TextBox = Build.Text("textBox", kit.Dialog);
        kit.MolaCharacter = Build.SpriteObj("MolaCharacter", kit.Dialog);
        kit.MolaCharacter.AddComponent<MolaCharacterFunction>();
        kit.OrangeCharacter = OrangePortrait(kit.Dialog, orangeActive);
    }

    /// <summary>The Orange portrait: 9 sprite children, brow, eye and mouth sprites, 7 emotes.</summary>
    public static GameObject OrangePortrait(GameObject parent, bool active)
    {
        GameObject orange = Build.SpriteObj("OrangeCharacter", parent, active);
        OrangeCharacterFunction face = orange.AddComponent<OrangeCharacterFunction>();
        face.childen = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            face.childen[i] = Build.SpriteObj("part" + i, orange);
        }
        face.currentBrow = face.childen[0].GetComponent<SpriteRenderer>();
        face.currentEye = face.childen[1].GetComponent<SpriteRenderer>();
        face.currentMouth = face.childen[2].GetComponent<SpriteRenderer>();
        face.brow = Build.Sprites("brow", 4);
        face.eye = Build.Sprites("eye", 4);
        face.mouth = Build.Sprites("mouth", 5);
        face.emote = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            face.emote[i] = Build.SpriteObj("emote" + i, orange, false);
        }
        return orange;
    }

    /// <summary>
    /// The player "MolaPlayer" and its UI bars, and the pause menu "PauseBlack" (inactive), which
    /// is also the player's BlackBG: a dead player activates it.
    /// </summary>
    public static void PlayerAndPause(SceneKit kit, GameObject stage)
    {
        GameObject player = Build.SpriteObj("MolaPlayer").At(-4f, 0f);
        player.tag = "Player";
        kit.Player = player;
        Build.Animator(player);
        player.AddComponent<ParticleSystem>();
        Build.Circle(player, 0.25f);
        Build.Kinematic(player);
        MolaControl mola = player.AddComponent<MolaControl>();
        kit.Mola = mola;
        mola.Dialog = kit.Dialog;
        mola.checkPoint = Build.SpriteObj("checkPoint", player);
        // The circle that pulls items in (itemMove); a body of its own keeps its contacts off the player.
        GameObject absorb = Build.Obj("absorbItemCycle", player);
        absorb.tag = "absorbItemCycle";
        Build.Circle(absorb, 2f);
        Build.Kinematic(absorb);
        GameObject hud = Build.Canvas("HpMp").gameObject;
        mola.Hpbar = Build.Image("Hpbar", hud);
        mola.Mpbar = Build.Image("Mpbar", hud);
        mola.HpHeart = Build.SpriteObj("HpHeart", hud);
        mola.MpStar = Build.SpriteObj("MpStar", hud);
        mola.HpText = Build.Text("HpText", hud);
        mola.MpText = Build.Text("MpText", hud);
        mola.hurtAnimation = DeadAnimation("hurtAnimation");
        mola.BubbleBullet = Build.Blank("BubbleBullet");
        GameObject orangeBullet = Build.Prefab("OrangePlayerBullet", "PlayerBullet");
        orangeBullet.AddComponent<OrangePlayerBullets>();
        Build.Circle(orangeBullet, 0.15f);
        Build.Kinematic(orangeBullet);
        mola.OrangeBullet = orangeBullet;
        mola.OrangeTachie = Build.Blank("OrangeTachie");
        GameObject water = Build.Prefab("OrangeWaterTop_player");
        water.AddComponent<OrangeWater_player>().waterBottom = Build.Blank("OrangeWaterBottom_player");
        Build.Box(water, 14f, 4f);
        Build.Kinematic(water);
        mola.OrangeWater = water;

        GameObject pause = Build.SpriteObj("PauseBlack", null, false, 0f);
        kit.PauseBlack = pause;
        mola.BlackBG = pause;
        PauseMenu menu = pause.AddComponent<PauseMenu>();
        kit.Pause = menu;
        menu.MolaPlayer = player;
        menu.stage = stage;
        menu.PauseCanvas = Build.Canvas("PauseCanvas", pause, false);
        menu.YesNoCanvas = Build.Canvas("YesNoCanvas", pause, false);
        menu.pauseString = Build.Text("pauseString", menu.PauseCanvas.gameObject);
        menu.heartString = Build.Text("heartString", menu.PauseCanvas.gameObject);
        menu.starString = Build.Text("starString", menu.PauseCanvas.gameObject);
        menu.PauseItems = new[] { Build.Text("PauseItem0", menu.PauseCanvas.gameObject), Build.Text("PauseItem1", menu.PauseCanvas.gameObject) };
        menu.YesOrNo = new[] { Build.Text("Yes", menu.YesNoCanvas.gameObject), Build.Text("No", menu.YesNoCanvas.gameObject) };
    }
}
