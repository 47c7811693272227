/*
 * Runs stage 3 from one MonoBehaviour. Start writes progress and the music unlock into
 * GameFunction's player data and resets the dialog UI. It can also jump straight to the boss when
 * LessonFunction.stageBossFight is set. Each frame, Update handles the Escape pause and advances
 * the stage clock S3gameTime, then calls playingchapter. That method compares the clock with the
 * chapter times to spawn enemies, bullets and scripted scenes. Two counters carried across frames
 * order the one-shot events: monsterChapter for spawns, and dialogSchedule for the boss
 * conversation lines, which advance on Z or a left click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class stage3Function : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is only usable after this object's Start has run.
    /// </summary>
    public static stage3Function Instance;//單例

    /// <summary>
    /// Copied from the saved player data in Start; NextStage compares it with 4 so progress is only
    /// ever raised, never lowered.
    /// </summary>
    public int passStage; // 已通關到第幾個關卡
    /// <summary>
    /// Holds at least 6 after Start and is raised to 7 at the fourth line of the first boss
    /// conversation; the saved value follows it each time.
    /// </summary>
    private int musicAmount; // 已解鎖曲目數量

    /// <summary>
    /// Stage clock in seconds that drives every event below; unlike Time.time it stops while
    /// talking, during a boss fight and while paused.
    /// </summary>
    public float S3gameTime;//遊戲時間

    public AudioClip stage3BGM;
    public AudioClip stage3BossBGM;
    public AudioClip stage3BossBGM1;

    public GameObject PauseBlack;

    public GameObject MolaMola;
    public GameObject BlackBG;//黑背景透明度調整用

    public GameObject Dialog;
    /// <summary>
    /// 0 to 7 walk through the first conversation, 8 is the fight, 50 to 57 the second conversation
    /// and 58 the ending; Update adds 1 per Z or click while talking.
    /// </summary>
    public int dialogSchedule;//對話進度
    public GameObject dialogBox;
    public Text textBox;
    public GameObject MolaCharacter;
    public GameObject OrangeCharacter;
    public GameObject BossCharacter;
    public GameObject SharkCharacter;
    /// <summary>
    /// While true, Update neither advances S3gameTime nor calls playingchapter, so every timed
    /// event and dialog step in this class stops.
    /// </summary>
    public bool bossFighting;

    /// <summary>
    /// Seconds on S3gameTime where each section starts; e.g. chapter[0] = 35 puts the first boss
    /// lightning at 35 to 52 s and the first pagrus02 pair at 38 s.
    /// </summary>
    public float[] chapter = new float[5] { 35, 90, 132, 182, 225};//關卡時間
    public GameObject[] residue = new GameObject[3];//殘影
    /// <summary>
    /// One-way step counter for one-shot spawns: 0 to 5 for the pagrus02 pairs and burst, 6 to 8
    /// for the turtles, 8 to 14 for the sea stars and turtle, 14 to 15 for the enemy clear.
    /// </summary>
    public int monsterChapter;
    public GameObject pagrus01;//真鯛1
    public GameObject pagrus02;//真鯛1
    public GameObject shark1;//鯊魚紅
    /// <summary>
    /// Toggles between 0 and 1 so consecutive suck-ball volleys alternate between two columns
    /// offset by 1 unit in y.
    /// </summary>
    private int shark1attack;
    public GameObject sharkSuckBall;//吸力球
    public GameObject pagrus03;//真鯛2
    public GameObject turtle01;//水龜1
    public GameObject sharkShadow;
    public GameObject shark2;//鯊魚白
    public GameObject tipCaution;
    /// <summary>
    /// Latches after the first frame of the shark-shadow window so the caution marker is positioned
    /// and scheduled only once.
    /// </summary>
    private bool tipGo;//是否開始顯示警告
    /// <summary>
    /// Starts at -1 and is only lowered during the pagrus02 wave, clamped to the range -6 to -1.
    /// </summary>
    public float BGmoveSpeed = -1;
    public GameObject seaStar01;//海星1
    public GameObject pagrus04;//真鯛3
    public GameObject boss;//BOSS
    /// <summary>
    /// Filled by LoadLanguageText; entries 0 to 6 feed the first conversation and 7 to 13 the
    /// second.
    /// </summary>
    public string[] languageText = new string[14];//語言文字
    public Sprite[] bossEmotion = new Sprite[6];

    void Start()//開始
    {
        // With this false, Unity stops running the game while the window is unfocused.
        Application.runInBackground = false;//遊戲在後台中暫停

        Instance = this;

        // Both objects are switched on before anything else so the 2 to 6 s fade in playingchapter
        // has a visible black layer to fade.
        MolaMola.SetActive(true);
        BlackBG.SetActive(true);

        //遊戲進行狀態
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isPlaying;
        // Sets the stage number and state in the shared GameFunction before loading data, so the
        // following save records stage 3 as current.
        GameFunction.Instance.stage = 3;

        GameFunction.Instance.LoadPlayerData();
        passStage = GameFunction.Instance.playerdata.PassStage;
        GameFunction.Instance.playerdata.CurrentStage = 3;

        // 第四關解鎖 1-7
        musicAmount = GameFunction.Instance.playerdata.MusicAmount;
        // Raises the unlocked track count to at least 6 and never lowers a higher saved count.
        if (musicAmount < 6)
        {
            musicAmount = 6;
            GameFunction.Instance.playerdata.MusicAmount = musicAmount;
        }

        GameFunction.Instance.SavePlayerData();

        // The clip itself is assigned 5 s later by playMusic; only the volume is set now.
        this.GetComponent<AudioSource>().volume = GameFunction.Instance.BGMV;

        MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);

        MolaMola.GetComponent<Animator>().SetBool("OrangeIdle", true);

        //播放音樂
        Invoke("playMusic", 5f);

        // Portraits start hidden; the dialog steps switch on each one as its speaker first
        // appears.
        MolaCharacter.SetActive(false);
        OrangeCharacter.SetActive(false);

        GameFunction.Instance.talking = false;
        Dialog.SetActive(false);

        // Skip-to-boss request: BossFight moves the clock to just before the boss scene, and the
        // flag is then cleared so a later load of this scene starts from the beginning.
        if (LessonFunction.Instance.stageBossFight)
        {
            BossFight();
        }
        LessonFunction.Instance.stageBossFight = false;

        // Runs after BossFight, which is fine because the text is first shown at chapter[4] + 10
        // s, long after Start.
        LoadLanguageText();
    }

    void Update()//每幀執行
    {
        // Only the playing state is handled here; with timeScale at 0 and the state set to Pause,
        // the block below no longer runs, so the clock and spawns freeze.
        switch (GameFunction.Instance.gameStatus)//確認遊戲進行狀態
        {
            case GameFunction.GameStatus.isPlaying://遊戲進行中
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    GameFunction.Instance.gameStatus = GameFunction.GameStatus.Pause;
                    Time.timeScale = 0f;

                    PauseBlack.SetActive(true);

                    SourceFunction.Instance.enterSound();

                    // The music is paused rather than stopped so it can continue from the same
                    // spot.
                    this.GetComponent<AudioSource>().Pause();
                }
                break;
        }

        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // The clock is frozen while a line of dialog is on screen, so a conversation can last
            // any length of time without later events firing during it.
            if(!GameFunction.Instance.talking && !bossFighting)
            {
                S3gameTime += Time.deltaTime;//遊戲時間
            }

            if (!bossFighting)
            {
                playingchapter();
            }

            // Only counts while talking, so clicks during play never skip dialog steps.
            if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Mouse0))
            {
                if (GameFunction.Instance.talking == true)
                {
                    dialogSchedule++;
                }
            }
        }
    }

    /// <summary>
    /// Called every frame while not in a boss fight. Each block checks its own window on
    /// S3gameTime, and several blocks can fire in the same frame. Repeating spawns use the test
    /// S3gameTime % period &lt;= Time.deltaTime, which is true on about one frame per period. For
    /// example, with period 0.7 it fires near 7.7, 8.4 and 9.1 s.
    /// </summary>
    public void playingchapter()//關卡時間段區分
    {
        //開始出現畫面
        if (S3gameTime >= 2f && S3gameTime < 6f)
        {
            MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }

        //殘影出現
        if (Time.time % 1 <= Time.deltaTime)
        {

            // Random.Range with int arguments excludes the upper bound, so number runs over every
            // index of residue.
            int number = Random.Range(0, residue.Length);

            // Spawns just above the top of the view at a random x between -5 and 5.
            Instantiate(residue[number], new Vector3(Random.Range(-5f, 5f), Random.Range(4.5f, 5f), 0f), transform.rotation);

        }

        //第1段出現真鯛
        if (S3gameTime > 7 && S3gameTime < chapter[0] - 6f && monsterChapter == 0)
        {
            if (S3gameTime % 0.7f <= Time.deltaTime)
            {
                Instantiate(pagrus01, new Vector3(7f, Random.Range(-3f, 3f), -1f), transform.rotation);
            }
        }

        //第1段Boss到場
        if (S3gameTime >= chapter[0] && S3gameTime <= chapter[0] + 17.0f)
        {
            //出現閃電
            GameFunction.Instance.appearShow(this.gameObject, new Vector3(-4, 1.5f, 0f), new Vector3(4, 1.5f, 0f), 3.75f, 2.7f);
        }

        // The monsterChapter checks form a one-way ladder: each step fires once and bumps the
        // counter, so steps run in order. If a later step's time passes first, it waits until the
        // earlier steps have run. Steps 0 to 4 release pairs every 0.25 s, moving inward from y ±3
        // to ±1.
        if (S3gameTime >= chapter[0] + 3f && monsterChapter == 0)
        {
            Instantiate(pagrus02, new Vector3(-7f, -3f, 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(-7f, 3f, 0f), transform.rotation);
            monsterChapter += 1;
        }

        if (S3gameTime >= chapter[0] + 3.25f && monsterChapter == 1)
        {
            Instantiate(pagrus02, new Vector3(-7f, -2.5f, 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(-7f, 2.5f, 0f), transform.rotation);
            monsterChapter += 1;
        }

        if (S3gameTime >= chapter[0] + 3.5f && monsterChapter == 2)
        {
            Instantiate(pagrus02, new Vector3(-7f, -2f, 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(-7f, 2f, 0f), transform.rotation);
            monsterChapter += 1;
        }

        if (S3gameTime >= chapter[0] + 3.75f && monsterChapter == 3)
        {
            Instantiate(pagrus02, new Vector3(-7f, -1.5f, 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(-7f, 1.5f, 0f), transform.rotation);
            monsterChapter += 1;
        }

        if (S3gameTime >= chapter[0] + 4f && monsterChapter == 4)
        {
            Instantiate(pagrus02, new Vector3(-7f, -1f, 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(-7f, 1f, 0f), transform.rotation);
            monsterChapter += 1;
        }

        // From 39.25 to 45 s, three pagrus02 about every 0.5 s from the left. Each tick lowers
        // BGmoveSpeed by 0.4: after 12 ticks it is -5.8, and the next tick clamps it at -6.
        if (S3gameTime >= chapter[0] + 4.25f && S3gameTime <= chapter[0] + 10f && S3gameTime % 0.5f <= Time.deltaTime)
        {
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);

            //背景速度
            BGmoveSpeed = Mathf.Clamp(BGmoveSpeed - 0.4f, -6f, -1f);
        }

        // A one-time burst of eleven pagrus02 at 44 s, which moves the ladder on to step 6.
        if (S3gameTime >= chapter[0] + 9f && monsterChapter == 5)
        {
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus02, new Vector3(Random.Range(-9f, -7f), Random.Range(-3f, 3f), 0f), transform.rotation);

            monsterChapter += 1;
        }

        //第2段鯊魚到場
        if (S3gameTime >= chapter[0] + 9f && S3gameTime <= chapter[0] + 10f && monsterChapter == 6)
        {
            shark1.SetActive(true);
            shark1.transform.position = shark1.transform.position + new Vector3(7 * Time.deltaTime, 0f, 0f);
        }

        //第2段攻擊

        if (S3gameTime >= chapter[0] + 12f && S3gameTime <= chapter[1] - 1f && S3gameTime % 1f <= Time.deltaTime)
        {
            if (shark1attack == 0)
            {
                Instantiate(sharkSuckBall, new Vector3(7f, 4f, 0f), transform.rotation);
                Instantiate(sharkSuckBall, new Vector3(7f, 2f, 0f), transform.rotation);
                Instantiate(sharkSuckBall, new Vector3(7f, 0f, 0f), transform.rotation);
                Instantiate(sharkSuckBall, new Vector3(7f, -2f, 0f), transform.rotation);
                Instantiate(sharkSuckBall, new Vector3(7f, -4f, 0f), transform.rotation);
                Instantiate(sharkSuckBall, new Vector3(7f, -6f, 0f), transform.rotation);
                shark1attack = 1;
            }
            else
            {
                Instantiate(sharkSuckBall, new Vector3(7f, 5f, 0f), transform.rotation);
                Instantiate(sharkSuckBall, new Vector3(7f, 3f, 0f), transform.rotation);
                Instantiate(sharkSuckBall, new Vector3(7f, 1f, 0f), transform.rotation);
                Instantiate(sharkSuckBall, new Vector3(7f, -1f, 0f), transform.rotation);
                Instantiate(sharkSuckBall, new Vector3(7f, -3f, 0f), transform.rotation);
                Instantiate(sharkSuckBall, new Vector3(7f, -5f, 0f), transform.rotation);
                shark1attack = 0;
            }
        }

        // From 51 to 88 s, two pagrus03 about every 0.6 s from just past the right edge.
        if(S3gameTime >= chapter[0] + 16f && S3gameTime <= chapter[1] - 2f && S3gameTime % 0.6f <= Time.deltaTime)
        {
            Instantiate(pagrus03, new Vector3(Random.Range(7f, 8f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus03, new Vector3(Random.Range(7f, 8f), Random.Range(-3f, 3f), 0f), transform.rotation);
        }

        // From 90 to 95 s the shark moves left at 5 units per second, and is turned off from 95 s
        // on.
        if (S3gameTime >= chapter[1] && S3gameTime <= chapter[1] + 5f)
        {
            // 鯊魚離場
            if (shark1.activeInHierarchy)
            {
                shark1.transform.position = shark1.transform.position - new Vector3(5f * Time.deltaTime, 0, 0f);
            }
        }

        if (S3gameTime >= chapter[1] + 5f)
        {
            // 停止移動
            if (shark1.activeInHierarchy)
            {
                shark1.SetActive(false);
            }
        }

        //第3段出現水龜
        if (S3gameTime >= chapter[1] + 3f && monsterChapter == 6)
        {
            Instantiate(turtle01, new Vector3(7f, 2.6f, 0f), transform.rotation);
            Instantiate(turtle01, new Vector3(7f, -2.6f, 0f), transform.rotation);
            monsterChapter += 1;
        }

        if (S3gameTime >= chapter[1] + 6f && monsterChapter == 7)
        {
            Instantiate(turtle01, new Vector3(7f, 0, 0f), transform.rotation);
            monsterChapter += 1;
        }

        // From 106 to 155 s, about every 0.7 s, two rows of five white bullets are sent. Each row
        // shares one random y, and its bullets are spaced 0.4 units apart in x, so each row forms
        // a short horizontal line.
        if (S3gameTime >= chapter[1] + 16f && S3gameTime <= chapter[2] + 23f && S3gameTime % 0.7f <= Time.deltaTime)
        {
            float rand = Random.Range(-3f, 3f);
            BulletsFunction.Instance.TargetShoot(new Vector3(8f, rand, 0f), BulletsFunction.Instance.forwardBullet_white[0], 180, 6f, 0);
            BulletsFunction.Instance.TargetShoot(new Vector3(7.6f, rand, 0f), BulletsFunction.Instance.forwardBullet_white[0], 180, 6f, 0);
            BulletsFunction.Instance.TargetShoot(new Vector3(7.2f, rand, 0f), BulletsFunction.Instance.forwardBullet_white[0], 180, 6f, 0);
            BulletsFunction.Instance.TargetShoot(new Vector3(6.8f, rand, 0f), BulletsFunction.Instance.forwardBullet_white[0], 180, 6f, 0);
            BulletsFunction.Instance.TargetShoot(new Vector3(6.4f, rand, 0f), BulletsFunction.Instance.forwardBullet_white[0], 180, 6f, 0);

            rand = Random.Range(-3f, 3f);
            BulletsFunction.Instance.TargetShoot(new Vector3(9f, rand, 0f), BulletsFunction.Instance.forwardBullet_white[0], 180, 6f, 0);
            BulletsFunction.Instance.TargetShoot(new Vector3(8.6f, rand, 0f), BulletsFunction.Instance.forwardBullet_white[0], 180, 6f, 0);
            BulletsFunction.Instance.TargetShoot(new Vector3(8.2f, rand, 0f), BulletsFunction.Instance.forwardBullet_white[0], 180, 6f, 0);
            BulletsFunction.Instance.TargetShoot(new Vector3(7.8f, rand, 0f), BulletsFunction.Instance.forwardBullet_white[0], 180, 6f, 0);
            BulletsFunction.Instance.TargetShoot(new Vector3(7.4f, rand, 0f), BulletsFunction.Instance.forwardBullet_white[0], 180, 6f, 0);
        }

        // From 115 to 132 s, one pagrus01 about every 0.7 s, placed at z -2.5.
        if (S3gameTime >= chapter[1] + 25f && S3gameTime <= chapter[2] && S3gameTime % 0.7f <= Time.deltaTime)
        {
            Instantiate(pagrus01, new Vector3(7f, Random.Range(-3f, 3f), -2.5f), transform.rotation);
        }

        //第4段過場
        if (S3gameTime >= chapter[2] - 2f && S3gameTime <= chapter[2] + 1f)
        {
            sharkShadow.transform.position += new Vector3(7f * Time.deltaTime, 0, 0f);//出現大白鯊陰影

            if (tipGo == false)
            {
                tipGo = true;
                Invoke("cautionAppear", 3f);
                tipCaution.transform.position = new Vector3(4.8f, MolaControl.Instance.transform.position.y, 0f);
            }
        }

        // From 134 to 180 s, about every 8 s, shark2 is activated with a sound, and the caution is
        // re-checked 4.5 s later.
        if (S3gameTime >= chapter[2] + 2f && S3gameTime <= chapter[3] - 2f && S3gameTime % 8f <= Time.deltaTime)
        {
            shark2.SetActive(true);

            SourceFunction.Instance.BossDeadBombSound();

            Invoke("cautionAppear", 4.5f);
        }

        //第5段
        if (S3gameTime >= chapter[2] + 3f && S3gameTime <= chapter[3] - 5f && S3gameTime % 0.6f <= Time.deltaTime)
        {
            Instantiate(pagrus03, new Vector3(Random.Range(7f, 8f), Random.Range(-3f, 3f), 0f), transform.rotation);
            Instantiate(pagrus03, new Vector3(Random.Range(7f, 8f), Random.Range(-3f, 3f), 0f), transform.rotation);
        }

        // At 182 s two sea stars appear at the top and bottom, and the caution is hidden for good;
        // this needs the turtle steps to have run first (monsterChapter 8).
        if (S3gameTime >= chapter[3] && monsterChapter == 8)
        {
            Instantiate(seaStar01, new Vector3(-2, 4.7f, 0f), transform.rotation);
            Instantiate(seaStar01, new Vector3(-2, -4.7f, 0f), transform.rotation);
            tipCaution.SetActive(false);
            monsterChapter += 1;
        }

        //第6-10秒
        if (S3gameTime >= chapter[3] + 6 && S3gameTime <= chapter[3] + 10 && S3gameTime % 0.2f <= Time.deltaTime)
        {
            Instantiate(pagrus04, new Vector3(-3.5f, -4.7f, 0f), transform.rotation);
        }

        //第8秒
        if (S3gameTime >= chapter[3] + 8f && monsterChapter == 9)
        {
            Instantiate(seaStar01, new Vector3(-2.5f, 5f, 1f), transform.rotation);
            monsterChapter += 1;
        }

        //第14-18秒
        if (S3gameTime >= chapter[3] + 14f && S3gameTime <= chapter[3] + 18f && S3gameTime % 0.2f <= Time.deltaTime)
        {
            Instantiate(pagrus04, new Vector3(-3.5f, 4.7f, 0f), transform.rotation);
        }

        //第16秒
        if (S3gameTime >= chapter[3] + 16f && monsterChapter == 10)
        {
            Instantiate(seaStar01, new Vector3(-2.5f, -5f, 1f), transform.rotation);
            monsterChapter += 1;
        }

        //第22秒
        if (S3gameTime >= chapter[3] + 22f && monsterChapter == 11)
        {
            Instantiate(turtle01, new Vector3(7f, 0, 0f), transform.rotation);
            monsterChapter += 1;
        }

        //第26秒
        if (S3gameTime >= chapter[3] + 26f && monsterChapter == 12)
        {
            Instantiate(seaStar01, new Vector3(-2f, 5f, 1f), transform.rotation);
            Instantiate(seaStar01, new Vector3(-2f, -5f, 1f), transform.rotation);
            monsterChapter += 1;
        }

        //第33秒
        if (S3gameTime >= chapter[3] + 33f && monsterChapter == 13)
        {
            Instantiate(seaStar01, new Vector3(-2.5f, 5f, 2f), transform.rotation);
            Instantiate(seaStar01, new Vector3(-2.5f, -5f, 2f), transform.rotation);
            monsterChapter += 1;
        }

        //第6段戲劇畫面
        if (S3gameTime >= chapter[4] + 1f && S3gameTime <= chapter[4] + 5.5f && BlackBG.GetComponent<SpriteRenderer>().color.a > 0f)
        {
            MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }

        #region BossDialog
        // From 232 s until the first line is shown, the boss is shown and eases 5% of the
        // remaining distance toward (4, 0.5) each frame.
        if (S3gameTime > chapter[4] + 7f && !GameFunction.Instance.talking && dialogSchedule == 0)//畫面等候時間
        {
            boss.SetActive(true);
            boss.transform.position = Vector3.Lerp(boss.transform.position, new Vector3(4, 0.5f, 0), 0.05f);//固定狀態
        }

        // At 233 s leftover enemies are cleared once. BossFight sets monsterChapter to 14, so this
        // clear also happens on the skip-to-boss path.
        if (S3gameTime >= chapter[4] + 8f && monsterChapter == 14)
        {
            // 清除敵人遺留
            GameFunction.Instance.ClearEnemy();
            monsterChapter += 1;
        }

        // Each dialog step is re-run every frame until the player advances. That is why the
        // bossSayUp and bossSayDown glides finish over several frames. The time test stays true
        // once passed because the clock is frozen while talking.
        if (S3gameTime > chapter[4] + 10f && dialogSchedule == 0)
        {
            GameFunction.Instance.talking = true;
            Dialog.SetActive(true);
            BossCharacter.SetActive(true);

            bossSayUp(BossCharacter);
            
            textBox.text = languageText[0];
        }

        if (S3gameTime > chapter[4] + 10f && dialogSchedule == 1)//Orange
        {
            OrangeCharacter.SetActive(true);
            bossSayDown(BossCharacter);

            OrangeCharacterFunction.Instance.SetSayUp();
            OrangeCharacterFunction.Instance.SetBrowUnhappy();
            OrangeCharacterFunction.Instance.SetEyeHappy();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            OrangeCharacterFunction.Instance.SetEmoteAwkward(true);

            textBox.text = languageText[1];
            // A positive x scale of 40 faces the speech box toward the Orange and Mola speakers;
            // bossSayUp sets -40 for the boss side.
            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);

        }
        if (S3gameTime > chapter[4] + 10f && dialogSchedule == 2)//Boss
        {
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[1];

            OrangeCharacterFunction.Instance.SetSayDown();
            OrangeCharacterFunction.Instance.SetEmoteAwkward(false);

            textBox.text = languageText[2];
        }
        if (S3gameTime > chapter[4] + 10f && dialogSchedule == 3)//Orange
        {
            bossSayDown(BossCharacter);

            OrangeCharacterFunction.Instance.SetSayUp();

            textBox.text = languageText[3];

            OrangeCharacterFunction.Instance.SetBrowAngry();
            OrangeCharacterFunction.Instance.SetEyeNormal();
            OrangeCharacterFunction.Instance.SetMouthO();

            OrangeCharacterFunction.Instance.SetEmoteAngry(true);


            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S3gameTime > chapter[4] + 10f && dialogSchedule == 4)//Boss
        {
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[0];

            OrangeCharacterFunction.Instance.SetSayDown();

            textBox.text = languageText[4];

            OrangeCharacterFunction.Instance.SetEmoteAngry(false);

            // The clip check lets this run once even though the step repeats each frame. On the
            // skip-to-boss path, the clock starts at 225.5 s and this line comes no sooner than
            // 235 s. That is about 9.5 s later, so playMusic has already set stage3BGM.
            if (this.GetComponent<AudioSource>().clip == stage3BGM)
            {
                this.GetComponent<AudioSource>().clip = stage3BossBGM;
                this.GetComponent<AudioSource>().Play();

                // Marks the boss as reached, both for LessonFunction, which Start reads to skip
                // straight here, and for GameFunction.
                LessonFunction.Instance.stageBossFight = true;
                GameFunction.Instance.bossFighting = true;

                // 第5關解鎖 1-8
                if (musicAmount < 7)
                {
                    musicAmount = 7;
                    GameFunction.Instance.playerdata.MusicAmount = musicAmount;
                    GameFunction.Instance.SavePlayerData();
                }

                // The boss music is replaced by stage3BossBGM1 8 s later.
                Invoke("changeMusic", 8f);
            }
        }
        if (S3gameTime > chapter[4] + 10f && dialogSchedule == 5)//Molamola
        {
            bossSayDown(BossCharacter);
            MolaCharacter.SetActive(true);

            OrangeCharacterFunction.Instance.SetSayDown();

            MolaCharacterFunction.Instance.SetSayUp();

            textBox.text = languageText[5];

            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }

        if (S3gameTime > chapter[4] + 10f && dialogSchedule == 6)//Boss shark
        {
            bossSayDown(BossCharacter);

            SharkCharacter.SetActive(true);
            OrangeCharacter.SetActive(false);
            bossSayUp(SharkCharacter);
            // Uses the sixth emotion sprite for the shark portrait.
            SharkCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[5];

            OrangeCharacterFunction.Instance.SetSayDown();

            MolaCharacterFunction.Instance.SetSayDown();

            textBox.text = languageText[6];
        }

        // Ends the first conversation. The boss is retagged, portraits are hidden and talking is
        // cleared, and moving past 7 stops this block from repeating. Setting bossFighting then
        // stops both the clock and playingchapter.
        if (S3gameTime > chapter[4] + 10f && dialogSchedule == 7)
        {
            boss.tag = "Boss";//轉換成Boss

            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(false);

            BossCharacter.SetActive(false);
            SharkCharacter.SetActive(false);
            bossSayDown(BossCharacter);
            bossSayDown(SharkCharacter);
            OrangeCharacterFunction.Instance.SetSayDown();

            MolaCharacterFunction.Instance.SetSayDown();

            GameFunction.Instance.talking = false;
            Dialog.SetActive(false);


            bossFighting = true;//Boss開戰
            dialogSchedule += 1;//解除鎖定
        }
        #endregion


        #region BossfighterDialog
        //嘲諷對話
        if (S3gameTime > chapter[4] + 13f && dialogSchedule == 50)
        {
            Dialog.SetActive(true);
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);

            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[2];
            textBox.text = languageText[7];

            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(false);

            OrangeCharacterFunction.Instance.SetSayDown();

            MolaCharacterFunction.Instance.SetSayDown();

            // Flips the speech box toward the boss side, matching bossSayUp.
            dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);

        }

        if (S3gameTime > chapter[4] + 13f && dialogSchedule == 51)//Orange
        {
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayDown(BossCharacter);

            textBox.text = languageText[8];

            OrangeCharacterFunction.Instance.SetBrowAngry();
            OrangeCharacterFunction.Instance.SetEyeNormal();
            OrangeCharacterFunction.Instance.SetMouthHappy();

            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayUp();

            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S3gameTime > chapter[4] + 13f && dialogSchedule == 52)//Boss
        {
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[3];
            textBox.text = languageText[9];
            OrangeCharacter.SetActive(true);

            OrangeCharacterFunction.Instance.SetSayDown();

            MolaCharacterFunction.Instance.SetSayDown();

            dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S3gameTime > chapter[4] + 13f && dialogSchedule == 53)//Boss
        {
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[2];
            textBox.text = languageText[10];
            OrangeCharacter.SetActive(true);

            OrangeCharacterFunction.Instance.SetSayDown();

            MolaCharacterFunction.Instance.SetSayDown();

            dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S3gameTime > chapter[4] + 13f && dialogSchedule == 54)//Orange
        {
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayDown(BossCharacter);

            textBox.text = languageText[11];

            OrangeCharacterFunction.Instance.SetBrowAngry();
            OrangeCharacterFunction.Instance.SetEyeNormal();
            OrangeCharacterFunction.Instance.SetMouthO();

            OrangeCharacterFunction.Instance.SetEmoteAngry(true);

            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayUp();

            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S3gameTime > chapter[4] + 13f && dialogSchedule == 55)//Molamola
        {
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayDown(BossCharacter);

            textBox.text = languageText[12];

            MolaCharacter.SetActive(true);
            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayDown();

            OrangeCharacterFunction.Instance.SetEmoteAngry(false);

            MolaCharacterFunction.Instance.SetSayUp();

            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S3gameTime > chapter[4] + 13f && dialogSchedule == 56)//Boss shark
        {
            bossSayDown(BossCharacter);

            SharkCharacter.SetActive(true);
            bossSayUp(SharkCharacter);
            SharkCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[6];
            textBox.text = languageText[13];
            OrangeCharacterFunction.Instance.SetSayDown();

            MolaCharacterFunction.Instance.SetSayDown();

            dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }

        // Closes the second conversation. Moving to 58 both stops this block and opens the ending
        // block below.
        if (S3gameTime > chapter[4] + 13f && dialogSchedule == 57)
        {
            Dialog.SetActive(false);

            GameFunction.Instance.talking = false;
            BossCharacter.SetActive(false);
            SharkCharacter.SetActive(false);
            bossSayDown(BossCharacter);

            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(false);
            OrangeCharacterFunction.Instance.SetSayDown();

            MolaCharacterFunction.Instance.SetSayDown();

            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);

            dialogSchedule += 1;//解除鎖定
        }

        // This runs every frame from here on: fading to black, lowering the volume by 0.4% of BGMV
        // per frame, and saving every frame. NextStage is queued once, 5 s after the first frame,
        // and loads Stage4.
        if (S3gameTime > chapter[4] + 13.5f && dialogSchedule == 58)
        {
            GameFunction.Instance.FadeInOut(BlackBG, 0.31f);
            // Lowers the volume by 0.4% of BGMV per frame, so at 60 frames per second it reaches
            // zero in about 4.2 s, before NextStage loads.
            this.GetComponent<AudioSource>().volume -= GameFunction.Instance.BGMV * 0.004f;

            //MolaController也要存起來
            GameFunction.Instance.playerdata.HeartAmount = MolaControl.Instance.heartAmount;
            GameFunction.Instance.playerdata.StarAmount = MolaControl.Instance.starAmount;

            GameFunction.Instance.SavePlayerData();

            if (!IsInvoking("NextStage"))
            {
                Invoke("NextStage", 5f);
            }
        }
        #endregion
    }

    /// <summary>
    /// Brings a portrait forward as the speaker. Each call moves it at most 0.2 units toward (3.5,
    /// -1) and restores full colour. The speech box is turned toward it by setting the x scale to
    /// -40.
    /// </summary>
    private void bossSayUp(GameObject gobj)
    {
        Vector3 speakLocal = new Vector3(3.5f, -1f, 0f);
        gobj.transform.position = Vector3.MoveTowards(gobj.transform.position, speakLocal, 0.2f);
        gobj.GetComponent<SpriteRenderer>().color = new Vector4(1 ,1 ,1 ,1);
        dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
    }

    /// <summary>
    /// Sends a portrait back as a listener. Each call moves it at most 0.4 units toward (4.1, -1.6)
    /// and dims the colour to half brightness, with alpha kept at 1.
    /// </summary>
    private void bossSayDown(GameObject gobj)
    {
        Vector3 silenceLocal = new Vector3(4.1f, -1.6f, 0f);
        gobj.transform.position = Vector3.MoveTowards(gobj.transform.position, silenceLocal, 0.4f);
        gobj.GetComponent<SpriteRenderer>().color = new Vector4(0.5f, 0.5f, 0.5f, 1);
    }

    /// <summary>
    /// Called by Invoke 8 s after the boss theme starts, and swaps to the second boss track.
    /// </summary>
    private void changeMusic()//變動背景音樂
    {
        this.GetComponent<AudioSource>().clip = stage3BossBGM1;
        this.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Called by Invoke; it shows the caution only if the stage clock is still before chapter[3] -
    /// 4 = 178 s, otherwise it hides it. This stops late calls from the shark2 loop from showing it
    /// near the end.
    /// </summary>
    private void cautionAppear()//關閉caution上限
    {
        if (S3gameTime < chapter[3] - 4f)
        {
            tipCaution.SetActive(true);
        }
        else
        {
            tipCaution.SetActive(false);
        }
    }

    /// <summary>
    /// Invoked 5 s after Start, so the stage begins silent.
    /// </summary>
    private void playMusic()//播放背景音樂
    {
        this.GetComponent<AudioSource>().clip = stage3BGM;
        this.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Sets the title state before loading TitleScene, so the title screen starts in that state.
    /// </summary>
    private void Restart()//重玩
    {
        //遊戲進行狀態
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;

        SceneManager.LoadScene("TitleScene");//返回標題畫面
    }

    /// <summary>
    /// Invoked from the ending block. It clears the skip-to-boss flag, raises the saved pass stage
    /// to 4 if lower, unlocks the stage achievement, then loads Stage4.
    /// </summary>
    private void NextStage()
    {
        LessonFunction.Instance.stageBossFight = false;

        //通過第3關解鎖第4關
        if (passStage < 4)
        {
            GameFunction.Instance.playerdata.PassStage = 4;
            GameFunction.Instance.SavePlayerData();
        }

        //Unlock stage_3 achievement
        GameFunction.Instance.UnlockAchievement("Stage3_completed");

        SceneManager.LoadScene("Stage4");//開始遊戲
    }

    /// <summary>
    /// Starts the black cover fully opaque and puts the clock at 225.5 s, so the fade at 226 s and
    /// the boss entrance play as usual. Setting monsterChapter to 14 skips all earlier one-shot
    /// spawns while still letting the enemy clear at 233 s run.
    /// </summary>
    private void BossFight()//特殊情況直接開始Boss
    {
        BlackBG.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
        S3gameTime = chapter[4] + 0.5f;
        dialogSchedule = 0;
        monsterChapter = 14;
    }

    /// <summary>
    /// Fills the dialog lines for the current language. Values 1, 2 and 3 select three fixed
    /// tables, and any other value falls back to English.
    /// </summary>
    private void LoadLanguageText()
    {
        //將語言Int轉成文字
        switch (GameFunction.Instance.curLanInt)
        {
            case 1://繁體中文
                languageText[0] = "看來我爸爸已經先向你打招呼啦！";
                languageText[1] = "你們招待客人這麼沒禮貌的嗎？";
                languageText[2] = "因為翻車魚看起來很好吃嘛！";
                languageText[3] = "才不會給你吃呢！";
                languageText[4] = "我吃一口就好！";
                languageText[5] = "啵啵啵";
                languageText[6] = "嚇喀！";

                languageText[7] = "為什麼我騎著鯊魚會輸給騎翻車魚的啊！？";
                languageText[8] = "這隻翻車魚可是規格外的強悍哦！";
                languageText[9] = "讓我吃一口就好嘛。";
                languageText[10] = "打過架後肚子又餓了。";
                languageText[11] = "就說了不會給你吃的！";
                languageText[12] = "啵啵啵";
                languageText[13] = "嚇喀！";
                break;

            case 2://簡體中文
                languageText[0] = "看来我爸爸已经先向你打招呼啦！";
                languageText[1] = "你们招待客人这么没礼貌的吗？";
                languageText[2] = "因为翻车鱼看起来很好吃嘛！";
                languageText[3] = "才不会给你吃呢！";
                languageText[4] = "我吃一口就好！";
                languageText[5] = "啵啵啵";
                languageText[6] = "吓喀！";

                languageText[7] = "为什么我骑着鲨鱼会输给骑翻车鱼的啊！？";
                languageText[8] = "这只翻车鱼可是规格外的强悍哦！";
                languageText[9] = "让我吃一口就好嘛。";
                languageText[10] = "打过架后肚子又饿了。";
                languageText[11] = "就说了不会给你吃的！";
                languageText[12] = "啵啵啵";
                languageText[13] = "吓喀！";
                break;

            case 3://日文
                languageText[0] = "どうやら私の父が先に挨拶したみたいですね！";
                languageText[1] = "お客さんをこんなに失礼に扱うの？";
                languageText[2] = "だってマンボウって美味しそうに見えるんだもん！";
                languageText[3] = "絶対に食べさせないよ！";
                languageText[4] = "一口だけでいいから！";
                languageText[5] = "ポポポ";
                languageText[6] = "シャカッ！";
                
                languageText[7] = "なんでサメに乗ってるのに、マンボウに乗ってる奴に負けるの！？";
                languageText[8] = "このマンボウは規格外の強さなんだよ！";
                languageText[9] = "一口だけ食べさせてよ～。";
                languageText[10] = "戦ったらお腹空いちゃった。";
                languageText[11] = "だから食べさせないって言ったでしょ！";
                languageText[12] = "ポポポ";
                languageText[13] = "シャカッ！";
                break;

            default://英文
                languageText[0] = "It seems my dad has already greeted you first!";
                languageText[1] = "Is this how you treat your guests so rudely?";
                languageText[2] = "Because sunfish look so delicious!";
                languageText[3] = "I'm not letting you eat it!";
                languageText[4] = "Just one bite, please!";
                languageText[5] = "Pop Pop";
                languageText[6] = "Shark!";

                languageText[7] = "Why did I lose riding a shark to someone riding a sunfish?!";
                languageText[8] = "This sunfish is extraordinarily powerful!";
                languageText[9] = "Let me have just one bite, please.";
                languageText[10] = "I'm hungry again after the fight.";
                languageText[11] = "I told you, you're not eating it!";
                languageText[12] = "Pop Pop";
                languageText[13] = "Shark!";
                break;
        }
    }
}
