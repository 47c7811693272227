/*
 * Runs stage 4 from load to exit. Start records the stage in saved player data, schedules the
 * music and, when the retry flag is set, jumps straight to the boss. Update handles pausing, the
 * stage clock and dialogue clicks. playingchapter is a state machine stepped every frame on
 * dialogSchedule: opening fade, boss entrance, click-driven conversation, hand-off to the fight,
 * post-fight conversation and fade to Stage5. Lines come from languageText, filled once per load.
 * State is shared with the GameFunction, MolaControl, LessonFunction and character singletons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class stage4Function : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start so other scripts can reach this stage controller.
    /// </summary>
    public static stage4Function Instance;
    public int passStage;
    /// <summary>
    /// Private copy of the saved unlocked-music count; this class only raises it, to 8 on entry and
    /// to 9 when the boss music starts.
    /// </summary>
    int musicAmount;

    //-------------計時------------
    public float stageGameTime;
    //-------------stage內音樂下拉式選單------------
    public AudioClip stageBGM;
    public AudioClip stageBossBGM;
    //-------------會改變timescale的UI，要從Inspector Reference Assign-------------
    public GameObject PauseBlack;
    //-------------控制場景淡入淡出-------------
    public GameObject MolaMola;
    public GameObject BlackBG;
    //-------------對話場景淡入淡出-------------
    public GameObject Dialog;
    /// <summary>
    /// Step counter for playingchapter. Clicks raise it while talking, Invoke raises it during
    /// timed gaps, and some steps raise it themselves so their block runs once.
    /// </summary>
    public int dialogSchedule;
    public GameObject dialogBox;
    public Text textBox;
    public GameObject MolaCharacter;
    public GameObject OrangeCharacter;
    public GameObject BossCharacter;
    public Sprite[] bossEmotion = new Sprite[6];
    public bool bossFighting;
    //----------------關卡設定--------------
    public int monsterChapter;
    /// <summary>
    /// With the default 35, chapter[0] opens an appearShow window from 35 to 52 seconds of stage
    /// time; being public and serialized, Inspector values replace these defaults.
    /// </summary>
    public float[] chapter = new float[5] { 35, 90, 132, 182, 225 };
    public GameObject[] residue = new GameObject[3];
    public GameObject lophiiformes0;
    public GameObject chestMonster;
    public GameObject backGround_move;
    public GameObject boss;
    /// <summary>
    /// Index i from 0 to 9 is shown at dialogSchedule i + 12, and index i from 10 to 16 at i + 40.
    /// </summary>
    public string[] languageText = new string[17];
    public float BGmoveSpeed = -1;
    // Start is called before the first frame update
    void Start()
    {
        Application.runInBackground = false;
        Instance = this;
        MolaMola.SetActive(true);
        BlackBG.SetActive(true);
        //----------------process----------
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isPlaying;
        GameFunction.Instance.stage = 4;
        // Player data is loaded before PassStage is read, and the stage number and music count are
        // both set before the single save below.
        GameFunction.Instance.LoadPlayerData();
        passStage = GameFunction.Instance.playerdata.PassStage;
        GameFunction.Instance.playerdata.CurrentStage = 4;
        //----------------存取音樂resume數量
        musicAmount = GameFunction.Instance.playerdata.MusicAmount;
        // Entering stage 4 guarantees at least eight unlocked tracks; a higher saved count is left
        // unchanged.
        if (musicAmount < 8)
        {
            musicAmount = 8;
            GameFunction.Instance.playerdata.MusicAmount = musicAmount;
        }
        GameFunction.Instance.SavePlayerData();
        //------------------------------------
        GetComponent<AudioSource>().volume = GameFunction.Instance.BGMV;
        MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
        MolaMola.GetComponent<Animator>().SetBool("OrangeIdle", true);
        Invoke("playMusic", 5f);
        //----talking scene
        MolaCharacter.SetActive(false);
        OrangeCharacter.SetActive(false);
        GameFunction.Instance.talking = false;
        Dialog.SetActive(false);
        //--------------boss 戰-------------------
        if(LessonFunction.Instance.stageBossFight)
        {
            BossFight();
        }
        LessonFunction.Instance.stageBossFight = false;
        // Start runs before the first Update, so languageText is filled before any dialogue step
        // reads it.
        LoadLanguageText();
    }

    // Update is called once per frame
    void Update()
    {
        GameFunction.GameStatus gameNow = GameFunction.Instance.gameStatus;
        // Pause is checked first: once the status becomes Pause, the playing block below is
        // skipped in this same frame. Time.timeScale 0 freezes deltaTime-based motion; resuming is
        // handled outside this class.
        if (gameNow == GameFunction.GameStatus.isPlaying && Input.GetKeyDown(KeyCode.Escape))
        {
            GameFunction.Instance.gameStatus = GameFunction.GameStatus.Pause;
            Time.timeScale = 0;
            PauseBlack.SetActive(true);
            SourceFunction.Instance.enterSound();
            GetComponent<AudioSource>().Pause();
        }
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // The clock stops during dialogue and the boss fight, so the timed windows in
            // playingchapter measure only free play.
            if (!GameFunction.Instance.talking && !bossFighting)
            {
                stageGameTime += Time.deltaTime;
            }
            if(!bossFighting)
            {
                playingchapter();
            }
            //下一句話
            if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Mouse0))
            {
                if (GameFunction.Instance.talking)
                {
                    dialogSchedule += 1;
                }
            }
        }
    }
    public void playingchapter()
    {
        // Opening fade, run on every frame from 2 to 6 seconds. BossFight sets the clock to 1.5,
        // so a retry also enters this window half a second later.
        if (stageGameTime >= 2 && stageGameTime < 6)
        {
            MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }
        // Called on every frame of the window; once the counter reaches 10 the call stops, even if
        // the window is still open.
        if (stageGameTime >= chapter[0] && stageGameTime <= chapter[0] + 17 && dialogSchedule < 10)
        {
            GameFunction.Instance.appearShow(gameObject, new Vector3(-4, 1.5f, 0), new Vector3(4, 1.5f, 0), 3.75f, 2.7f);
        }
        //boss登場
        if (!GameFunction.Instance.talking && dialogSchedule == 10)
        {
            boss.SetActive(true);
            dialogSchedule += 1;
            Invoke("dialogScheduleAdd", 5);
        }
        // A Lerp factor of 0.5 × deltaTime closes a fixed share of the remaining height each
        // frame. At 60 fps that share is about 0.83 percent, so the boss eases toward y = 0.5 and
        // slows as it nears it, through step 15.
        if (dialogSchedule >= 10 && dialogSchedule <= 15)
        {
            boss.transform.position = Vector3.Lerp(boss.transform.position, new Vector3(boss.transform.position.x, 0.5f, 0), 0.5f * Time.deltaTime);
        }
        //-------------------Dialog-----------------
        if (!GameFunction.Instance.talking && dialogSchedule == 12)
        {
            // Setting talking stops this block from repeating and hands further steps to clicks in
            // Update.
            GameFunction.Instance.talking = true;
            Dialog.SetActive(true);
            BossCharacter.SetActive(true);
            bossSayUp(BossCharacter);
            textBox.text = languageText[0];
        }
        if (GameFunction.Instance.talking && dialogSchedule == 13)
        {
            OrangeCharacter.SetActive(true);
            bossSayDown(BossCharacter);
            OrangeCharacterFunction.Instance.SetSayUp();
            OrangeCharacterFunction.Instance.SetBrowUnhappy();
            OrangeCharacterFunction.Instance.SetEyeHappy();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            OrangeCharacterFunction.Instance.SetEmoteAwkward(true);
            textBox.text = languageText[1];
            // bossSayDown does not touch the dialog box, so it is flipped back to positive X here
            // after the boss's line set it to -40.
            dialogBox.transform.localScale = new Vector3(40, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (GameFunction.Instance.talking && dialogSchedule == 14)
        {
            OrangeCharacter.SetActive(true);
            bossSayDown(BossCharacter);
            OrangeCharacterFunction.Instance.SetSayUp();
            OrangeCharacterFunction.Instance.SetBrowSmile();
            OrangeCharacterFunction.Instance.SetEyeNormal();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            OrangeCharacterFunction.Instance.SetEmoteHappy(true);
            OrangeCharacterFunction.Instance.SetEmoteAwkward(false);
            textBox.text = languageText[2];
            dialogBox.transform.localScale = new Vector3(40, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (GameFunction.Instance.talking && dialogSchedule == 15)
        {
            bossSayDown(BossCharacter);
            MolaCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayUp();
            textBox.text = languageText[3];
            dialogBox.transform.localScale = new Vector3(40, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (GameFunction.Instance.talking && dialogSchedule == 16)
        {
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[0];
            OrangeCharacterFunction.Instance.SetSayDown();
            OrangeCharacterFunction.Instance.SetEmoteAwkward(false);
            MolaCharacterFunction.Instance.SetSayDown();
            textBox.text = languageText[4];
        }
        if (GameFunction.Instance.talking && dialogSchedule == 17)
        {
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[1];
            OrangeCharacterFunction.Instance.SetSayDown();
            OrangeCharacterFunction.Instance.SetEmoteAwkward(false);
            textBox.text = languageText[5];
        }
        if (GameFunction.Instance.talking && dialogSchedule == 18)
        {
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[2];
            OrangeCharacterFunction.Instance.SetSayDown();
            textBox.text = languageText[6];
        }
        if (GameFunction.Instance.talking && dialogSchedule == 19)
        {
            OrangeCharacter.SetActive(true);
            bossSayDown(BossCharacter);
            OrangeCharacterFunction.Instance.SetSayUp();
            OrangeCharacterFunction.Instance.SetBrowUnhappy();
            OrangeCharacterFunction.Instance.SetEyeHappy();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            textBox.text = languageText[7];
            dialogBox.transform.localScale = new Vector3(40, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (GameFunction.Instance.talking && dialogSchedule == 20)
        {
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[2];
            OrangeCharacterFunction.Instance.SetSayDown();
            textBox.text = languageText[8];
            // The clip comparison makes the switch happen once, although this block runs on every
            // frame of step 20. Setting the retry flag makes a scene reload resume at the boss
            // through BossFight.
            if (GetComponent<AudioSource>().clip == stageBGM)
            {
                GetComponent<AudioSource>().clip = stageBossBGM;
                GetComponent<AudioSource>().Play();
                LessonFunction.Instance.stageBossFight = true;
                //----------------存取音樂resume數量
                if (musicAmount < 9)
                {
                    musicAmount = 9;
                    GameFunction.Instance.playerdata.MusicAmount = musicAmount;
                    GameFunction.Instance.SavePlayerData();
                }
                //------------------------------------
            }
        }
        if (GameFunction.Instance.talking && dialogSchedule == 21)
        {
            OrangeCharacter.SetActive(true);
            bossSayDown(BossCharacter);
            OrangeCharacterFunction.Instance.SetSayUp();
            OrangeCharacterFunction.Instance.SetBrowSmile();
            OrangeCharacterFunction.Instance.SetEyeNormal();
            OrangeCharacterFunction.Instance.SetMouthO();
            OrangeCharacterFunction.Instance.SetEmoteExclamation(true);
            textBox.text = languageText[9];
            dialogBox.transform.localScale = new Vector3(40, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (GameFunction.Instance.talking && dialogSchedule == 22) //boss 戰
        {
            // Ends the conversation and hands over to the fight. bossFighting stops both the clock
            // and playingchapter, and moving to 23 keeps this block from repeating.
            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(false);
            BossCharacter.SetActive(false);
            bossSayDown(BossCharacter);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayDown();
            GameFunction.Instance.talking = false;
            Dialog.SetActive(false);
            bossFighting = true;
            dialogSchedule += 1;
        }
        //-------------------boss 死亡----------------
        if (dialogSchedule == 48)
        {
            dialogSchedule += 1;
            Invoke("dialogScheduleAdd", 4);
        }
        // Steps 50 to 56 do not test talking; step 50 sets it, and from then on clicks in Update
        // advance them.
        if (dialogSchedule == 50)
        {
            Dialog.SetActive(true);
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[5];
            textBox.text = languageText[10];
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayDown();
            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(false);
            // Negative X mirrors the dialog box for the boss's lines; positive X is used for the
            // other speakers.
            dialogBox.transform.localScale = new Vector3(-40, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (dialogSchedule == 51)
        {
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayDown(BossCharacter);
            textBox.text = languageText[11];
            OrangeCharacterFunction.Instance.SetBrowUnhappy();
            OrangeCharacterFunction.Instance.SetEyeHappy();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            OrangeCharacterFunction.Instance.SetEmoteAwkward(true);
            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayUp();
            dialogBox.transform.localScale = new Vector3(40, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (dialogSchedule == 52)
        {
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[4];
            textBox.text = languageText[12];
            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayDown();
            dialogBox.transform.localScale = new Vector3(-40, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (dialogSchedule == 53)
        {
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayDown(BossCharacter);
            textBox.text = languageText[13];
            OrangeCharacterFunction.Instance.SetBrowUnhappy();
            OrangeCharacterFunction.Instance.SetEyeMimi();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            OrangeCharacterFunction.Instance.SetEmoteAwkward(true);
            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayUp();
            dialogBox.transform.localScale = new Vector3(40, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (dialogSchedule == 54)
        {
            bossSayDown(BossCharacter);
            MolaCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayUp();
            textBox.text = languageText[14];
            dialogBox.transform.localScale = new Vector3(40, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (dialogSchedule == 55)
        {
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[6];
            OrangeCharacterFunction.Instance.SetSayDown();
            OrangeCharacterFunction.Instance.SetEmoteAwkward(false);
            MolaCharacterFunction.Instance.SetSayDown();
            textBox.text = languageText[15];
        }
        if (dialogSchedule == 56)
        {
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[7];
            OrangeCharacterFunction.Instance.SetSayDown();
            OrangeCharacterFunction.Instance.SetEmoteAwkward(false);
            textBox.text = languageText[16];
        }
        if (dialogSchedule == 57)
        {
            // Closes the dialogue and moves straight to 58, so this cleanup runs once.
            Dialog.SetActive(false);
            GameFunction.Instance.talking = false;
            BossCharacter.SetActive(false);
            bossSayDown(BossCharacter);
            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(false);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayDown();
            dialogBox.transform.localScale = new Vector3(40, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
            dialogSchedule += 1;
        }
        // Runs every frame while on 58: the volume drops by 0.4% of BGMV per frame, player data is
        // saved each frame and NextStage is queued once.
        if (dialogSchedule == 58)
        {
            GameFunction.Instance.FadeInOut(BlackBG, 0.31f);
            // Starting from BGMV, the volume reaches zero after 250 frames, about 4.2 seconds at
            // 60 fps, before the 5-second NextStage call fires.
            GetComponent<AudioSource>().volume -= GameFunction.Instance.BGMV * 0.004f;
            GameFunction.Instance.playerdata.HeartAmount = MolaControl.Instance.heartAmount;
            GameFunction.Instance.playerdata.StarAmount = MolaControl.Instance.starAmount;
            GameFunction.Instance.SavePlayerData();
            if (!IsInvoking("NextStage"))
            {
                Invoke("NextStage", 5);
            }
        }
    }
    /// <summary>
    /// Brings the boss forward as speaker: each call moves it at most 0.2 units toward (3.5, -1),
    /// restores full colour and mirrors the dialog box. From (4.1, -1.6) the gap is about 0.85
    /// units, so the move takes five frames while the step holds.
    /// </summary>
    void bossSayUp(GameObject gobj)
    {
        Vector3 targetPos = new Vector3(3.5f, -1, 0);
        gobj.transform.position = Vector3.MoveTowards(gobj.transform.position, targetPos, 0.2f);
        gobj.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
        dialogBox.transform.localScale = new Vector3(-40, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
    }
    /// <summary>
    /// Sends the boss back: at most 0.4 units per call toward (4.1, -1.6), so the same 0.85-unit
    /// gap takes three frames, and the sprite is tinted half grey with alpha kept at 1.
    /// </summary>
    void bossSayDown(GameObject gobj)
    {
        Vector3 targetPos = new Vector3(4.1f, -1.6f, 0);
        gobj.transform.position = Vector3.MoveTowards(gobj.transform.position, targetPos, 0.4f);
        gobj.GetComponent<SpriteRenderer>().color = new Vector4(0.5f, 0.5f, 0.5f, 1);
    }
    /// <summary>
    /// Invoke target for the timed moves from 11 to 12 and from 49 to 50.
    /// </summary>
    void dialogScheduleAdd()
    {
        dialogSchedule += 1;
    }
    void clearEnemy()
    {
        GameFunction.Instance.ClearEnemy();
    }
    /// <summary>
    /// Invoke target from Start; it assigns stageBGM, which step 20 compares against before
    /// switching to the boss track.
    /// </summary>
    void playMusic()
    {
        GetComponent<AudioSource>().clip = stageBGM;
        GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Sets up a retry at the boss. BlackBG gets an opaque white tint so the opening fade, entered
    /// from 1.5 seconds, starts from a fully visible cover. The counter is set to 10 so the next
    /// playingchapter shows the boss. The chest monster becomes opened scenery: it is retagged and
    /// animated, and its HP bar, emission and ChestMonster script are removed. The HP bar goes
    /// first because it is reached through that script. The background loses BGStopMove and jumps
    /// to a fixed position.
    /// </summary>
    void BossFight()
    {
        BlackBG.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
        stageGameTime = 1.5f;
        GameFunction.Instance.talking = false;
        dialogSchedule = 10;
        chestMonster.tag = "BackGround";
        chestMonster.GetComponent<Animator>().SetBool("opening", true);
        Destroy(chestMonster.GetComponent<ChestMonster>().Hpbar);
        chestMonster.GetComponent<ParticleSystem>().enableEmission = false;
        Destroy(chestMonster.GetComponent<ChestMonster>());
        Destroy(backGround_move.GetComponent<BGStopMove>());
        backGround_move.transform.position = new Vector3(-97.3109f, -0.2f, 0);
        Destroy(lophiiformes0);
    }
    void Restart()
    {
        // The status is set to isTitle before TitleScene loads.
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;
        SceneManager.LoadScene("TitleScene");
    }
    /// <summary>
    /// Clears the retry flag so a later stage 4 load starts from the opening. PassStage is raised
    /// to 5 only if the value read in Start was lower, so further progress is kept. Then it unlocks
    /// the achievement and loads Stage5.
    /// </summary>
    void NextStage()
    {
        LessonFunction.Instance.stageBossFight = false;
        if (passStage < 5)
        {
            GameFunction.Instance.playerdata.PassStage = 5;
            GameFunction.Instance.SavePlayerData();
        }
        GameFunction.Instance.UnlockAchievement("Stage4_completed");
        SceneManager.LoadScene("Stage5");
    }
    /// <summary>
    /// Picks the dialogue set by curLanInt: 1 Traditional Chinese, 2 Simplified Chinese, 3
    /// Japanese, and any other value English. Each branch writes all 17 entries, so no Inspector
    /// text is left in the array.
    /// </summary>
    void LoadLanguageText()
    {
        switch (GameFunction.Instance.curLanInt)
        {
            case 1:
                //boss戰
                languageText[0] = "誰......打擾我睡覺...";
                languageText[1] = "哎呀抱歉......";
                languageText[2] = "這裡有好多寶藏，一不小心就興奮起來了";
                languageText[3] = "啵啵啵";
                languageText[4] = ".......";
                languageText[5] = "啵三小...";
                languageText[6] = "你要錢...就拿去...";
                languageText[7] = "這麼乾脆... 我以為要先打一場架呢";
                languageText[8] = "你要打...就打...";
                //----boss 死亡對話
                languageText[9] = "...哈啊！？";
                languageText[10] = "...好想睡";
                languageText[11] = "結果還是打了一架";
                languageText[12] = "給你錢...別打我了....";
                languageText[13] = "本來就沒想要打阿...";
                languageText[14] = "啵啵啵";
                languageText[15] = "......";
                languageText[16] = "啵三小...";
                break;
            case 2:
                //boss戰
                languageText[0] = "...谁叫醒我？";
                languageText[1] = "哎呀抱歉......";
                languageText[2] = "这里有好多宝藏，一不小心就兴奋起来了";
                languageText[3] = "啵啵啵";
                languageText[4] = ".......";
                languageText[5] = "啵你妹...";
                languageText[6] = "你要钱...就拿去...";
                languageText[7] = "这么干脆... 我以为要先打一场架呢";
                languageText[8] = "你要打...就打...";
                //----boss 死亡對話
                languageText[9] = "...哈啊！？";
                languageText[10] = "...好想睡";
                languageText[11] = "结果还是打了一架";
                languageText[12] = "给你钱...别打我了....";
                languageText[13] = "本来就没想要打阿...";
                languageText[14] = "啵啵啵";
                languageText[15] = "......";
                languageText[16] = "啵你妹...";
                break;
            case 3:
                //boss戦
                languageText[0] = "…誰だ、私の眠りを邪魔するのは？";
                languageText[1] = "あ、すみません……";
                languageText[2] = "ここにはお宝がいっぱいあって、つい興奮しちゃって。";
                languageText[3] = "ポポポ";
                languageText[4] = "……。";
                languageText[5] = "ポポって何だよ…";
                languageText[6] = "金が欲しいなら…持ってけ…。";
                languageText[7] = "あっさりしてるな…戦うことになると思ってたのに。";
                languageText[8] = "戦いたいなら…やれば…。";
                //----boss死亡對話----
                languageText[9] = "…はあ！？";
                languageText[10] = "…眠い…。";
                languageText[11] = "結局、戦う羽目になったな。";
                languageText[12] = "金をやるから…もう殴らないで…。";
                languageText[13] = "最初から戦うつもりなんてなかったけど…。";
                languageText[14] = "ポポポ";
                languageText[15] = "……。";
                languageText[16] = "ポポって何だよ…";
                break;
            default:
                //boss戰
                languageText[0] = "...Who's disturbing my sleep?";
                languageText[1] = "Oh, sorry...";
                languageText[2] = "There are so many treasures here, I just got a bit too excited.";
                languageText[3] = "Pop Pop";
                languageText[4] = ".......";
                languageText[5] = "Shut up !";
                languageText[6] = "If you want money... just take it...";
                languageText[7] = "That was so straightforward... I thought we'd have to fight first.";
                languageText[8] = "If you want to fight... then let's fight...";
                //----boss 死亡對話
                languageText[9] = "...Huh!?";
                languageText[10] = "...I just want to sleep.";
                languageText[11] = "In the end, we still ended up fighting.";
                languageText[12] = "Take the money... just don't hit me anymore...";
                languageText[13] = "I never even wanted to fight...";
                languageText[14] = "Pop Pop";
                languageText[15] = "......";
                languageText[16] = "Shut up !";
                break;

        }
    }
}
