/*
 * Runs one stage as a timeline driven by gameTime: Update adds frame time while no dialog is open
 * and no boss fight runs, and playingchapter compares gameTime with the chapter bounds to drive
 * the intro flight, the timed enemy waves and the boss entry each frame. Dialog is a numbered
 * script in dialogSchedule that the Z key or a left click advances, and each number selects the
 * portraits, emotions and text line shown. One-shot spawns are gated by monsterChapter steps,
 * while loopTime and temporary are shared spawn timers and row counters reused across chapters.
 * Start loads and saves player data, and BossFight lets a reload jump straight to the boss scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Stage6Function : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run, and a later
    /// instance's Start replaces it.
    /// </summary>
    public static Stage6Function Instance;
    /// <summary>
    /// Chapter boundaries in seconds of gameTime. The intro flight and dialog run inside chapter 0
    /// until 15 s, chapter 1 spawns up to chapter[0] + 17, and chapter 3's waves run to
    /// chapter[2] + 23 before the boss run-up from chapter[3] - 14. chapter[3] = 90 puts the boss
    /// entry at 90 to 91.95, the boss dialog from 92, and the stage-end fade from 100.
    /// </summary>
    public float[] chapter = { 16f, 34f, 50f, 90f, 134f, 142f, 160f };

    public GameObject stageCamera;
    /// <summary>
    /// Stage count read from saved data in Start; NextStage raises the saved value to 7 only when
    /// this copy is below 7, so a save that is already further along keeps its value.
    /// </summary>
    public int passStage;
    int musicAmount;
    /// <summary>
    /// Stage clock in seconds. It grows only while the status is isPlaying, no dialog is open and
    /// bossFighting is false, so the dialogs at 15 s and at 92 s hold the timeline until their
    /// script ends. BossFight is the only method here that assigns it directly.
    /// </summary>
    public float gameTime;
    public AudioClip stageBGM;
    public AudioClip[] stageBossBGM = new AudioClip[2];
    public GameObject MolaMola;
    public GameObject molaHpbar;
    public GameObject pauseBlack;
    public GameObject blackBG;
    public GameObject whiteBG;
    //prefab
    public GameObject[] PS_cloud = new GameObject[3];
    public GameObject[] flyingFish01 = new GameObject[2];
    public GameObject[] seagull_s03 = new GameObject[2];
    public GameObject[] flyingFish02 = new GameObject[5];
    public GameObject PS_throwOut;
    public GameObject[] bossDash = new GameObject[2];

    //BOSS
    public GameObject bossParent;
    public GameObject boss;

    //prefab2
    public GameObject PS_star;
    public GameObject particleWhiteBall;
    public GameObject backGround;
    public GameObject PS_SpeedLine;
    public GameObject PS_featherDrop;
    public GameObject cloudBig;
    public GameObject seaWave;

    //dialog
    public GameObject dialog;
    /// <summary>
    /// Position in the dialog script: 0 to 9 is the intro, 10 to 21 the boss talk, 48 and 49 the
    /// ending. Each click while talking adds one, and the closing steps 9 and 21 add one themselves
    /// so that their blocks run only once.
    /// </summary>
    public int dialogSchedule;
    public GameObject dialogBox;
    public Text textBox;
    /// <summary>
    /// Filled by LoadLanguageText in Start. Indices 0 to 8 are intro lines shown at dialogSchedule
    /// 0 to 8, and 9 to 19 are boss lines shown at dialogSchedule 10 to 20, one below the step
    /// number.
    /// </summary>
    public string[] languageText = new string[20];
    public Sprite[] pigeonEmotion = new Sprite[6];
    public Sprite[] bossEmotion = new Sprite[6];
    public GameObject molaCharacter;
    public GameObject orangeCharacter;
    public GameObject pigeonCharacter;
    public GameObject bossCharacter;

    /// <summary>
    /// When true, the intro from 2 to 6 s and BossFight set MolaControl's reMolaHp to 1.
    /// </summary>
    public bool beta;

    //monster
    public GameObject seagull_s01;
    public GameObject seagull_b01;
    public GameObject seagull_s02;
    public GameObject seagull_b02;
    public GameObject seagull_b03;
    public GameObject caution;
    public GameObject dyingFish;
    /// <summary>
    /// Per-lane spawn timers. Each one adds frame time, spawns once it passes its interval, then
    /// drops back to 0. Chapters reuse the same slots, so the reset blocks at 33, 51 and 66 s clear
    /// them before the next wave reads them.
    /// </summary>
    private float[] loopTime = new float[4];
    /// <summary>
    /// Row counters that set each new spawn's height, reused per chapter and cleared by the same
    /// reset blocks. Slot 0 also serves as the intro gate, and in chapter 3 as a 0/1 toggle and as
    /// an array index.
    /// </summary>
    private float[] temporary = new float[4];
    /// <summary>
    /// True from the end of the boss dialog until it is cleared. While it is true, Update neither
    /// advances gameTime nor calls playingchapter, so the stage timeline waits on the fight.
    /// </summary>
    public bool bossFighting;
    [Header("Object")]
    public int monsterChapter;

    /// <summary>
    /// Scene setup in order: look up objects by name, hide Mola and cover the view, mark the game
    /// as playing on stage 6, update save data, then optionally jump to the boss. Each name lookup
    /// must find its object, because the lines right after it use the result.
    /// </summary>
    void Start()
    {
        //temporary
        MolaMola = GameObject.Find("MolaPlayer");
        molaHpbar = GameObject.Find("HpMp");
        blackBG = GameObject.Find("BlackBG");
        // BlackBG starts fully opaque, so the fade from 2 to 6 s reveals the scene from black.
        blackBG.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
        whiteBG = GameObject.Find("WhiteBG");
        backGround = GameObject.Find("S6BG");
        PS_SpeedLine = GameObject.Find("PS_SpeedLines");
        PS_SpeedLine.SetActive(false);
        // This is the same point pigeonSayDown moves to, so the first pigeonSayUp slides the
        // pigeon out from its resting spot.
        pigeonCharacter.transform.position = new Vector3(-4.4f, -1.9f, 0);

        Application.runInBackground = false;
        Instance = this;

        //initial
        MolaMola.SetActive(true);
        // Mola is active but has alpha 0 and sits below at y = -7; the throw-out at 8 s sets its
        // alpha to 1.
        MolaMola.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 0);
        MolaMola.transform.position = new Vector3(0, -7, 0);

        blackBG.SetActive(true);
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isPlaying;
        GameFunction.Instance.stage = 6;

        //playerdata
        GameFunction.Instance.LoadPlayerData();
        //PassStage
        passStage = GameFunction.Instance.playerdata.PassStage;
        GameFunction.Instance.playerdata.CurrentStage = 6;
        
        //BGM
        musicAmount = GameFunction.Instance.playerdata.MusicAmount;
        // Example: a save with MusicAmount 5 is raised to 12; a save with 15 keeps 15.
        if (musicAmount < 12)
        {
            musicAmount = 12 ;
            GameFunction.Instance.playerdata.MusicAmount = musicAmount; //開啟音樂曲目列表內
        }
        // Saves on every load, so CurrentStage = 6 is stored even when MusicAmount was already 12
        // or more.
        GameFunction.Instance.SavePlayerData();
        GetComponent<AudioSource>().volume = GameFunction.Instance.BGMV;//控制音樂大小
        // The intro also puts Mola back into the jump-down state on each frame from 2 to 6 s.
        MolaControl.Instance.ToState(MolaControl.Instance.molaJumpDownState);
        MolaMola.GetComponent<Animator>().SetBool("OrangeIdle", true);

        GameFunction.Instance.talking = false;

        //不要重新挑戰BOSS
        if (LessonFunction.Instance.stageBossFight)
        {
            // stageBossFight is set when the boss music first starts, so a later load of this
            // scene skips to 85 s through BossFight. The flag is cleared right after, so another
            // skip needs the flag to be set again before the next load.
            BossFight();
        }

        LessonFunction.Instance.stageBossFight = false;
        // temporary[0] holds the end time of the fly-up at first. 15 s also gates every intro
        // dialog line. Chapter 1 resets it to 0 and chapter 2 reuses it as a counter.
        temporary[0] = 15f;

        // Loaded last, which still precedes the first read of languageText at 15 s of gameTime.
        LoadLanguageText();
    }

    // Update is called once per frame
    void Update()
    {
        //game pause
        GameFunction.GameStatus curGS = GameFunction.Instance.gameStatus;
        // Escape pauses only from isPlaying. A time scale of 0 makes deltaTime 0, so gameTime, the
        // spawn timers and pending Invoke calls all stop. The Playing block below then sees Pause
        // and skips the rest of this frame.
        if (curGS == GameFunction.GameStatus.isPlaying)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GameFunction.Instance.gameStatus = GameFunction.GameStatus.Pause;
                Time.timeScale = 0;
                pauseBlack.SetActive(true);
                SourceFunction.Instance.enterSound();
                GetComponent<AudioSource>().Pause();
            }
        }

        //Playing
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            //計時
            if (!GameFunction.Instance.talking && !bossFighting)
            {
                // Frame time is added before playingchapter runs, so the chapter checks see this
                // frame's time.
                gameTime += Time.deltaTime;
            }
            if (!bossFighting)
            {
                // playingchapter is skipped for the whole boss fight, and so are the ending checks
                // at its end, until bossFighting is cleared.
                playingchapter();
            }
            else if (bossFighting && gameTime < 6f)
            {
                // If a boss fight is flagged while gameTime is below 6 s, BossFight moves the
                // stage to 85 s and the flag is cleared, so the normal timeline resumes from the
                // boss run-up.
                BossFight();
                bossFighting = false;
            }
            if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Mouse0))
            {
                if (GameFunction.Instance.talking)
                {
                    // A press only counts while a dialog is open. playingchapter already ran this
                    // frame, so the next line shows on the following frame; a press on the frame a
                    // dialog opens already advances it.
                    dialogSchedule++;
                }
            }
        }
    }
    /// <summary>
    /// Picks one chapter by comparing gameTime with the chapter bounds, then runs every block whose
    /// window contains gameTime. Most blocks run on each frame of their window, so moves and fades
    /// build up across frames, and one-shot work is guarded by monsterChapter, dialogSchedule or an
    /// active check. A frame whose gameTime equals a bound such as 16, 34 or 50 exactly matches no
    /// branch of the chain. The ending checks after the chain run at any time past 92 s.
    /// </summary>
    public void playingchapter()//遊戲內容 時間分段
    {
        if (gameTime < chapter[0])//大魚帶你飛
        {
            if (gameTime >= 2f && gameTime < 6f)//橘獸的情緒浮現 背景消失
            {
                // From 2 to 6 s Mola is held at y = -7 in the jump-down state on every frame while
                // blackBG fades; with beta on, reMolaHp is also set to 1 on each frame.
                MolaMola.transform.position = new Vector3(0, -7, 0);
                if (beta)
                {
                    MolaControl.Instance.reMolaHp = 1f;
                }
                MolaControl.Instance.ToState(MolaControl.Instance.molaJumpDownState);
                //橘獸逐漸隱藏 and 背景逐漸顯現
                GameFunction.Instance.FadeInOut(blackBG, -0.31f);
            }
            if (gameTime >= 5.5f && gameTime < 12f)
            {
                // The shake is applied again on each frame with a fresh random offset of up to
                // 0.04 on each axis, which gives jitter from 5.5 to 12 s.
                CameraShake(0.04f);
                if (gameTime > 8f)
                {
                    // A Lerp with factor 2 × deltaTime covers that fraction of the remaining gap
                    // on each frame, so Mola rises fast at first and eases toward y = 6.2. At 60
                    // fps that is about 3.3% of the gap per frame.
                    MolaMola.transform.position = Vector3.Lerp(MolaMola.transform.position, new Vector3(MolaMola.transform.position.x, 6.2f, 0f), 2f * Time.deltaTime);
                    // The active check makes the throw-out start, Mola's reveal and the sound
                    // happen once, on the first frame after 8 s, with the throw-out placed under
                    // Mola's current x.
                    if (!PS_throwOut.activeInHierarchy)
                    {
                        PS_throwOut.transform.position = new Vector3(MolaMola.transform.position.x, -4.5f, 0);
                        PS_throwOut.SetActive(true);
                        MolaMola.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
                        SourceFunction.Instance.BossDeadBombSound();
                    }
                    // The throw-out falls 3.8 units per second from 8 to 12 s and 7.5 from 12 s
                    // on, until the first dialog hides it.
                    PS_throwOut.transform.position += new Vector3(0, -3.8f * Time.deltaTime, 0);
                    backGround.transform.position = Vector3.Lerp(backGround.transform.position, new Vector3(0, -10, 0), 1 * Time.deltaTime);
                }
            }
            if (gameTime >= 12f && gameTime < temporary[0])
            {
                MolaMola.GetComponent<Animator>().SetBool("OrangeIdle", false);
                MolaMola.GetComponent<Animator>().SetBool("OrangeFly", true);
                // MoveTowards moves at a fixed 2.2 units per second toward y = 0, unlike the
                // easing Lerp used while rising. From 6.2 that takes about 2.8 s, just inside the
                // window from 12 to 15 s.
                MolaMola.transform.position = Vector3.MoveTowards(MolaMola.transform.position, new Vector3(MolaMola.transform.position.x, 0f, 0f), 2.2f * Time.deltaTime);
                // The camera is reset on each frame because the shake left it at a random offset;
                // the window starts at 12 s, where the shake ends.
                stageCamera.transform.localPosition = new Vector3(0, 0, -10); 
                PS_throwOut.transform.position += new Vector3(0, -7.5f * Time.deltaTime, 0);
            }
            // Each dialog block below runs on every frame while dialogSchedule holds its number.
            // gameTime has stopped near 15 s because talking is true, so only a click moves the
            // script on. Step 0 also switches Mola to the orange state and hides the throw-out.
            if (gameTime >= temporary[0] && dialogSchedule == 0)
            {
                PS_throwOut.SetActive(false);
                MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
                GameFunction.Instance.talking = true;
                dialog.SetActive(true);
                pigeonCharacter.SetActive(true);
                // Repeated calls slide the pigeon 0.2 units per frame from (-4.4, -1.9) to (-3.4,
                // -1.3). That is a move of about 1.17 units, done in six frames.
                pigeonSayUp(pigeonEmotion[1]);
                textBox.text = languageText[0];
            }
            if (gameTime >= temporary[0] && dialogSchedule == 1)
            {
                pigeonSayUp(pigeonEmotion[1]);
                textBox.text = languageText[1];
            }
            if (gameTime >= temporary[0] && dialogSchedule == 2)
            {
                pigeonSayDown();
                // Orange's portrait appears here for the first time and stays on until step 9.
                orangeCharacter.SetActive(true);
                OrangeCharacterFunction.Instance.SetSayUp();
                OrangeCharacterFunction.Instance.SetBrowSmile();
                OrangeCharacterFunction.Instance.SetEyeNormal();
                OrangeCharacterFunction.Instance.SetMouthO();
                OrangeCharacterFunction.Instance.SetEmoteExclamation(true);
                textBox.text = languageText[2];
            }
            if (gameTime >= temporary[0] && dialogSchedule == 3)
            {
                // The pigeon is shown again through pigeonSayUp, which also turns the box back to
                // +40.
                pigeonCharacter.SetActive(true);
                pigeonSayUp(pigeonEmotion[7]);
                textBox.text = languageText[3];
                OrangeCharacterFunction.Instance.SetSayDown();
            }
            if (gameTime >= temporary[0] && dialogSchedule == 4)
            {
                pigeonSayUp(pigeonEmotion[3]);
                textBox.text = languageText[4];
            }
            if (gameTime >= temporary[0] && dialogSchedule == 5)
            {
                pigeonSayUp(pigeonEmotion[3]);
                textBox.text = languageText[5];
            }
            if (gameTime >= temporary[0] && dialogSchedule == 6)
            {
                pigeonSayDown();
                OrangeCharacterFunction.Instance.SetSayUp();
                OrangeCharacterFunction.Instance.SetBrowUnhappy();
                OrangeCharacterFunction.Instance.SetEyeHappy();
                OrangeCharacterFunction.Instance.SetMouthHappy();
                OrangeCharacterFunction.Instance.SetEmoteAwkward(true);
                textBox.text = languageText[6];
            }
            if (gameTime >= temporary[0] && dialogSchedule == 7)
            {
                OrangeCharacterFunction.Instance.SetSayUp();
                OrangeCharacterFunction.Instance.SetBrowUnhappy();
                OrangeCharacterFunction.Instance.SetEyeMimi();
                OrangeCharacterFunction.Instance.SetMouthHappy();
                OrangeCharacterFunction.Instance.SetEmoteAwkward(true);
                textBox.text = languageText[7];
            }
            if (gameTime >= temporary[0] && dialogSchedule == 8)
            {
                // From step 8 on, the pigeon is hidden and Mola's portrait speaks.
                molaCharacter.SetActive(true);
                MolaCharacterFunction.Instance.SetSayUp();
                OrangeCharacterFunction.Instance.SetSayDown();
                pigeonCharacter.SetActive(false);
                textBox.text = languageText[8];
            }
            if (gameTime >= temporary[0] && dialogSchedule == 9)
            {
                molaCharacter.SetActive(false);
                orangeCharacter.SetActive(false);
                // Step 9 closes the intro. The stage music starts, talking goes false so gameTime
                // moves on past 16 s into chapter 1, and dialogSchedule is raised to 10 here. That
                // makes this block run once, and 10 is the value the first boss line matches
                // later.
                GetComponent<AudioSource>().clip = stageBGM;
                GetComponent<AudioSource>().Play();
                GameFunction.Instance.talking = false;
                dialog.SetActive(false);
                loopTime[0] = 0f;
                dialogSchedule++;
                PS_SpeedLine.SetActive(true);
                GameObject.Find("cloudSlow").GetComponent<moveXYSpeed>().accelerationX = -1.2f;
                // temporary[3] is the row counter for the first seagull column at 17 s, so it is
                // cleared before chapter 1 starts.
                temporary[3] = 0f;
            }
        }
        else if (gameTime > chapter[0] && gameTime < chapter[1])
        {
            // Chapter 1, from 16 to 34 s. For its first 4 s the pigeon cloud moves toward (7.5, 0)
            // at 4 units per second and the HP bar's canvas moves to the Player sorting layer;
            // both are done again on each frame.
            if (gameTime < chapter[0] + 4f)
            {
                //橘獸漂浮
                GameFunction.Instance.appearShow(this.gameObject, new Vector3(-4, 1.5f, 0), new Vector3(4, 1.5f, 0), 3.75f, 2.7f);
                //hp betterSortOrder
                molaHpbar.GetComponent<Canvas>().sortingLayerName = "Player";
                //出現第一白鴿
                PS_cloud[0].SetActive(true);
                PS_cloud[0].transform.position = Vector3.MoveTowards(PS_cloud[0].transform.position, new Vector3(7.5f, 0, 0), 4 * Time.deltaTime);
                temporary[0] = 0f;
            }
            if (gameTime > chapter[0] + 1f && gameTime < chapter[0] + 3f)
            {
                loopTime[0] += Time.deltaTime;
                if (loopTime[0] > 0.2f)
                {
                    // A column enters from x = -9, each spawn 0.75 lower than the one before: 2.6,
                    // 1.85, 1.1 and so on. Each spawn needs the timer past 0.2 s, so the window
                    // from 17 to 19 s gives about nine spawns, ending near y = -3.4.
                    Instantiate(seagull_s01, new Vector3(-9, 2.6f - 0.75f * temporary[3], 0), transform.rotation);
                    loopTime[0] = 0f;
                    temporary[3]++;
                }
            }
            if (gameTime > chapter[0] + 5.6f && monsterChapter == 0)
            {
                // Moving monsterChapter from 0 to 1 makes this spawn happen once, at 21.6 s.
                Instantiate(seagull_b01, new Vector3(7, 0, 0), transform.rotation);
                monsterChapter++;
            }
            if (gameTime > chapter[0] + 9.5f && gameTime < chapter[0] + 12f)
            {
                loopTime[1] += Time.deltaTime;
                if (loopTime[1] > 0.25f)
                {
                    // A mirror column comes in from x = 9, rising from -2.6 by 0.75 per spawn, one
                    // each 0.25 s from 25.5 to 28 s, counted in temporary[1].
                    Instantiate(seagull_s02, new Vector3(9, -2.6f + 0.75f * temporary[1], 0), transform.rotation);
                    loopTime[1] = 0f;
                    temporary[1]++;
                }
            }
            if (gameTime > chapter[0] + 11f && gameTime < chapter[0] + 13f)
            {
                loopTime[2] += Time.deltaTime;
                if (loopTime[2] > 0.2f)
                {
                    // A second left column from 27 to 29 s uses slot 2, which nothing before this
                    // point has written, so it starts at 0.
                    Instantiate(seagull_s01, new Vector3(-9, 2.6f - 0.75f * temporary[2], 0), transform.rotation);
                    loopTime[2] = 0f;
                    temporary[2]++;
                }
            }
            if (gameTime > chapter[0] + 17f && monsterChapter == 1)
            {
                //歸零
                temporary[0] = 0f;
                loopTime[0] = 0f;
                temporary[1] = 0f;
                loopTime[1] = 0f;
                // Clearing slot 0 before this spawn matters, because chapter 2 reads temporary[0]
                // as its row count from 34 s on.
                Instantiate(seagull_b02, new Vector3(7, 0, 0), transform.rotation);
                monsterChapter++;
            }
        }
        else if (gameTime > chapter[1] && gameTime < chapter[2])
        {
            // Chapter 2, from 34 to 48 s: one pair per second from x = 9. The upper row drops from
            // 2.6 and the lower row rises from -2.37, both by 0.75 per pair, so the rows close in.
            // At the fourth pair (n = 3) they sit at 0.35 and -0.12, and after that they cross.
            if (gameTime > chapter[1] && gameTime < chapter[2] - 2f)
            {
                loopTime[0] += Time.deltaTime;
                if (loopTime[0] > 1f)
                {
                    //up tiny
                    Instantiate(seagull_s02, new Vector3(9, 2.6f - 0.75f * temporary[0], 0), transform.rotation);
                    //down tiny same result but different position
                    Instantiate(seagull_s02, new Vector3(9, -2.37f + 0.75f * temporary[0], 0), transform.rotation);
                    loopTime[0] = 0f;
                    temporary[0]++;
                }
            }
        }
        else if (gameTime > chapter[2] && gameTime < chapter[3])
        {
            if (gameTime >= chapter[2] && gameTime < chapter[2] + 2f)
            {
                // From 50 to 52 s the white fades in while the pigeon cloud moves toward (7.6, 5)
                // and the big cloud rises toward y = 14 at 8 units per second.
                GameFunction.Instance.FadeInOut(whiteBG, 0.5f);
                PS_cloud[0].transform.position = Vector3.MoveTowards(PS_cloud[0].transform.position, new Vector3(7.6f, 5, 0), 4 * Time.deltaTime);
                cloudBig.transform.position = Vector3.MoveTowards(cloudBig.transform.position, new Vector3(0, 14, 0), 8 * Time.deltaTime);
            }
            // At 51 s all four timer and counter slots are cleared, current enemies are removed,
            // and monsterChapter jumps from 2 to 11, the value the chapter 3 gates start from.
            if (gameTime > chapter[2] + 1f && monsterChapter == 2)
            {
                //歸零
                temporary[0] = 0f;
                loopTime[0] = 0f;
                temporary[1] = 0f;
                loopTime[1] = 0f;
                temporary[2] = 0f;
                loopTime[2] = 0f;
                temporary[3] = 0f;
                loopTime[3] = 0f;
                GameFunction.Instance.ClearEnemy();
                monsterChapter = 11;
            }
            if (gameTime >= chapter[2] + 2.5f && gameTime < chapter[2] + 4.5f)
            {
                // From 52.5 to 54.5 s the scene switches to the sea: the big cloud goes off, the
                // waves come on, the background is fixed at y = 2 and the white fades back out.
                // These writes repeat on each frame of the window.
                PS_cloud[0].transform.position = new Vector3(7.6f, 5, 0);
                cloudBig.SetActive(false);
                seaWave.SetActive(true);
                GameFunction.Instance.FadeInOut(whiteBG, -0.5f);
                backGround.transform.position = new Vector3(0, 2, 0);
            }
            if (gameTime > chapter[2] + 2.5f && gameTime < chapter[2] + 15f)
            {
                loopTime[2] += Time.deltaTime;
                // The threshold is drawn again on each frame, so a pair spawns as soon as one
                // frame's draw falls below the timer. Pairs therefore come faster than the 0.55 s
                // mean of the range. Each fish gets a random x from -1.28 to 6 and a random y from
                // -5.4 to -4.9.
                if (loopTime[2] > Random.Range(0.1f, 1f))
                {
                    Instantiate(flyingFish01[1], new Vector3(Random.Range(-1.28f, 6f), Random.Range(-5.4f, -4.9f), 0), transform.rotation);
                    Instantiate(flyingFish01[1], new Vector3(Random.Range(-1.28f, 6f), Random.Range(-5.4f, -4.9f), 0), transform.rotation);
                    loopTime[2] = 0f;
                }
            }
            if (gameTime > chapter[2] + 5f && gameTime < chapter[2] + 15f)
            {
                loopTime[0] += Time.deltaTime;
                // The other fish type uses the same scheme from 55 s, with thresholds drawn from
                // 0.2 to 1.1 s.
                if (loopTime[0] > Random.Range(0.2f, 1.1f))
                {
                    Instantiate(flyingFish01[0], new Vector3(Random.Range(-1.28f, 6f), Random.Range(-5.4f, -4.9f), 0), transform.rotation);
                    Instantiate(flyingFish01[0], new Vector3(Random.Range(-1.28f, 6f), Random.Range(-5.4f, -4.9f), 0), transform.rotation);
                    loopTime[0] = 0f;
                }
            }
            if (gameTime > chapter[2] + 7f && gameTime < chapter[2] + 15f)
            {
                loopTime[1] += Time.deltaTime;
                if (loopTime[1] > 1f)
                {
                    // temporary[0] toggles between 0 and 1, so the two seagull_s03 types alternate
                    // once per second at (7, 3.3) from 57 to 65 s.
                    if (temporary[0] == 0f)
                    {
                        Instantiate(seagull_s03[0], new Vector3(7, 3.3f, 0), transform.rotation);
                        temporary[0] = 1f;
                    }
                    else if (temporary[0] == 1f)
                    {
                        Instantiate(seagull_s03[1], new Vector3(7, 3.3f, 0), transform.rotation);
                        temporary[0] = 0f;
                    }
                    loopTime[1] = 0f;
                }
            }
            if (gameTime > chapter[2] + 16f && monsterChapter == 11)
            {
                //歸零
                temporary[0] = 0f;
                loopTime[0] = 0f;
                temporary[1] = 0f;
                loopTime[1] = 0f;
                temporary[2] = 0f;
                loopTime[2] = 0f;
                temporary[3] = 0f;
                loopTime[3] = 0f;
                // At 66 s the slots are cleared again, because the fish run below uses
                // temporary[0] as an index; then two big seagulls come at y = ±2.1.
                Instantiate(seagull_b03, new Vector3(7, 2.1f, 0), transform.rotation);
                Instantiate(seagull_b03, new Vector3(7, -2.1f, 0), transform.rotation);
                monsterChapter++;
            }
            if (gameTime > chapter[2] + 17f && monsterChapter == 12)
            {
                // At 67 s a second pair comes at ±1.1; at 72 and 73 s the two pairs repeat.
                // Together these are steps 12 to 15.
                Instantiate(seagull_b03, new Vector3(7, 1.1f, 0), transform.rotation);
                Instantiate(seagull_b03, new Vector3(7, -1.1f, 0), transform.rotation);
                monsterChapter++;
            }
            if (gameTime > chapter[2] + 16f && gameTime < chapter[2] + 21f)
            {
                loopTime[0] += Time.deltaTime;
                // temporary[0] indexes flyingFish02 and stops after 4, so each of the five prefabs
                // spawns once, one per second, at x = 5, 4.25, 3.5, 2.75 and 2.
                if (loopTime[0] > 1f && temporary[0] <= 4)
                {
                    Instantiate(flyingFish02[(int)temporary[0]], new Vector3(5 - 0.75f * temporary[0], -5, 0), transform.rotation);
                    temporary[0]++;
                    loopTime[0] = 0f;
                }
            }
            if (gameTime > chapter[2] + 22f && monsterChapter == 13)
            {
                Instantiate(seagull_b03, new Vector3(7, 2.1f, 0), transform.rotation);
                Instantiate(seagull_b03, new Vector3(7, -2.1f, 0), transform.rotation);
                monsterChapter++;
            }
            if (gameTime > chapter[2] + 23f && monsterChapter == 14)
            {
                Instantiate(seagull_b03, new Vector3(7, 1.1f, 0), transform.rotation);
                Instantiate(seagull_b03, new Vector3(7, -1.1f, 0), transform.rotation);
                monsterChapter++;
            }
            // chapter[3] - 14 = 76 s after the stage start. The caution sign comes first, then the
            // two boss dashes at 80 and 84 s, then the falling fish at 84, 84.5 and 85 s.
            if (gameTime > chapter[3] - 14f && monsterChapter == 15)
            {
                Instantiate(caution, new Vector3(0, 0, 0), transform.rotation);
                monsterChapter++;
            }
            if (gameTime > chapter[3] - 10f && monsterChapter == 16)
            {
                // At 80 s the first boss dash comes from y = 7.5. The speed lines stop, the pigeon
                // cloud stops emitting new particles, and feathers are dropped once.
                Instantiate(bossDash[0], new Vector3(0, 7.5f, 0), transform.rotation);
                SourceFunction.Instance.BossDeadBombSound();
                monsterChapter++;
                PS_SpeedLine.SetActive(false);
                ParticleSystem.EmissionModule em = PS_cloud[0].GetComponent<ParticleSystem>().emission;
                em.enabled = false;
                Instantiate(PS_featherDrop, new Vector3(0, 0, 0), transform.rotation);
            }
            // At 84 s the second dash comes from below along with the first pair of falling fish
            // near x = ±1. The pairs at 84.5 and 85 s move out to ±2.5 and ±4, each one shifted at
            // random by up to 0.5 on both axes. Each gate is checked after the one before it in
            // the same call, so one long frame can fire several steps in order.
            if (gameTime > chapter[3] - 6f && monsterChapter == 17)
            {
                Instantiate(bossDash[1], new Vector3(0, -7.5f, 0), transform.rotation);
                SourceFunction.Instance.BossDeadBombSound();
                Instantiate(dyingFish, new Vector3(1 + Random.Range(-0.5f, 0.5f), -5 + Random.Range(-0.5f, 0.5f), 0), transform.rotation);
                Instantiate(dyingFish, new Vector3(-1 + Random.Range(-0.5f, 0.5f), -5 + Random.Range(-0.5f, 0.5f), 0), transform.rotation);

                monsterChapter++;
            }
            if (gameTime > chapter[3] - 5.5f && monsterChapter == 18)
            {
                Instantiate(dyingFish, new Vector3(2.5f + Random.Range(-0.5f, 0.5f), -5 + Random.Range(-0.5f, 0.5f), 0), transform.rotation);
                Instantiate(dyingFish, new Vector3(-2.5f + Random.Range(-0.5f, 0.5f), -5 + Random.Range(-0.5f, 0.5f), 0), transform.rotation);
                SourceFunction.Instance.shotBulletsSound();

                monsterChapter++;
            }
            if (gameTime > chapter[3] - 5f && monsterChapter == 19)
            {
                Instantiate(dyingFish, new Vector3(4 + Random.Range(-0.5f, 0.5f), -5 + Random.Range(-0.5f, 0.5f), 0), transform.rotation);
                Instantiate(dyingFish, new Vector3(-4 + Random.Range(-0.5f, 0.5f), -5 + Random.Range(-0.5f, 0.5f), 0), transform.rotation);
                SourceFunction.Instance.shotBulletsSound();

                monsterChapter = 61;
            }
            // The alpha check ends the fade once blackBG is fully clear. A retry enters here at 85
            // s with alpha reset to 1, so it replays this reveal.
            if (gameTime >= chapter[3] - 5f && gameTime <= chapter[3] - 1f && blackBG.GetComponent<SpriteRenderer>().color.a > 0)//橘獸浮現 背景消失
            {
                // The orange state and the flying animation are set again on every frame that the
                // fade runs.
                MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
                MolaMola.GetComponent<Animator>().SetBool("OrangeIdle", false);
                MolaMola.GetComponent<Animator>().SetBool("OrangeFly", true);
                //橘獸逐漸浮現 and 背景逐漸隱藏
                GameFunction.Instance.FadeInOut(blackBG, -0.31f);
            }
        }
        else if (gameTime > chapter[3] && gameTime < chapter[4]) //BOSS登場
        {
            if (gameTime >= chapter[3] && gameTime < chapter[3] + 1.95f)
            {
                // From 90 to 91.95 s bossParent is switched on and eased toward (2.6, 0.5) with
                // the drop animation on; nothing in this chain then runs until 92 s.
                bossParent.SetActive(true);
                boss.GetComponent<Animator>().SetBool("drop", true);
                bossParent.transform.position = Vector3.Lerp(bossParent.transform.position, new Vector3(2.6f, 0.5f, 0f), 2f * Time.deltaTime);

            }
            else if (gameTime >= chapter[3] + 2f && !GameFunction.Instance.talking && dialogSchedule == 10)
            {
                // The !talking guard keeps this step from repeating. It sets talking, which also
                // stops gameTime, so the death animation, sound, enemy clearing and feather spawn
                // happen once while the line waits for a click.
                GameFunction.Instance.DeadAnime(bossParent, 5f);
                SourceFunction.Instance.BossDeadBombSound();
                GameFunction.Instance.ClearEnemy();
                GameFunction.Instance.talking = true;
                dialog.SetActive(true);
                bossCharacter.SetActive(true);
                bossSayUp(bossEmotion[0]);
                boss.GetComponent<Animator>().SetBool("drop", false);
                textBox.text = languageText[9];
                // A negative x scale mirrors the dialog box toward the boss side, and pigeon lines
                // set +40. Some branches write the scale again after a helper has set it, which
                // also sets the facing for orange and Mola lines that have no helper here.
                dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);

                Instantiate(PS_featherDrop, new Vector3(0, 0, 0), transform.rotation);
            }
            else if (gameTime >= chapter[3] + 2f && dialogSchedule == 11)
            {
                bossSayUp(bossEmotion[1]);
                textBox.text = languageText[10];
            }
            else if (gameTime >= chapter[3] + 2f && dialogSchedule == 12)
            {
                // Step 12 greys the boss out and brings the pigeon in.
                bossSayDown(bossEmotion[1]);
                pigeonCharacter.SetActive(true);
                pigeonSayUp(pigeonEmotion[1]);
                textBox.text = languageText[11];
                dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
            }
            else if (gameTime >= chapter[3] + 2f && dialogSchedule == 13)
            {
                pigeonSayDown();
                orangeCharacter.SetActive(true);
                OrangeCharacterFunction.Instance.SetSayUp();
                OrangeCharacterFunction.Instance.SetBrowUnhappy();
                OrangeCharacterFunction.Instance.SetEyeHappy();
                OrangeCharacterFunction.Instance.SetMouthHappy();
                OrangeCharacterFunction.Instance.SetEmoteAwkward(true);
                textBox.text = languageText[12];
                dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
            }
            else if (gameTime >= chapter[3] + 2f && dialogSchedule == 14)
            {
                pigeonCharacter.SetActive(false);
                OrangeCharacterFunction.Instance.SetSayDown();
                bossSayUp(bossEmotion[1]);
                textBox.text = languageText[13];
                dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
            }
            else if (gameTime >= chapter[3] + 2f && dialogSchedule == 15)
            {
                bossSayUp(bossEmotion[2]);
                textBox.text = languageText[14];
            }
            else if (gameTime >= chapter[3] + 2f && dialogSchedule == 16)
            {
                bossSayDown(bossEmotion[2]);
                orangeCharacter.SetActive(true);
                OrangeCharacterFunction.Instance.SetSayUp();
                OrangeCharacterFunction.Instance.SetBrowSmile();
                OrangeCharacterFunction.Instance.SetEyeNormal();
                OrangeCharacterFunction.Instance.SetMouthO();
                OrangeCharacterFunction.Instance.SetEmoteAwkward(false);
                textBox.text = languageText[15];
                dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
            }
            else if (gameTime >= chapter[3] + 2f && dialogSchedule == 17)
            {
                OrangeCharacterFunction.Instance.SetSayDown();
                bossSayUp(bossEmotion[1]);
                textBox.text = languageText[16];
                dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
            }
            else if (gameTime >= chapter[3] + 2f && dialogSchedule == 18)
            {
                molaCharacter.SetActive(true);
                MolaCharacterFunction.Instance.SetSayUp();
                OrangeCharacterFunction.Instance.SetSayDown();
                pigeonCharacter.SetActive(false);
                bossSayDown(bossEmotion[1]);
                textBox.text = languageText[17];
                dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
            }
            else if (gameTime >= chapter[3] + 2f && dialogSchedule == 19)
            {
                MolaCharacterFunction.Instance.SetSayDown();
                OrangeCharacterFunction.Instance.SetSayDown();
                orangeCharacter.SetActive(false);
                bossSayUp(bossEmotion[3]);
                textBox.text = languageText[18];
                dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
                // The clip check makes this part run once: the first pass swaps to the boss track,
                // so later frames at step 19 see a different clip. Setting stageBossFight makes a
                // later load of this scene start from BossFight.
                if (GetComponent<AudioSource>().clip == stageBGM)//播過之後不重播
                {
                    LessonFunction.Instance.stageBossFight = true;
                    GetComponent<AudioSource>().clip = stageBossBGM[0];
                    GetComponent<AudioSource>().Play();
                    //開啟音樂曲目列表內
                    if (musicAmount < 13)
                    {
                        musicAmount = 13;
                        GameFunction.Instance.playerdata.MusicAmount = musicAmount;
                        GameFunction.Instance.SavePlayerData();
                    }
                    PS_SpeedLine.SetActive(true);
                    // Invoke counts scaled time, so a pause delays the switch to the second boss
                    // track.
                    Invoke("changeMusic", 16.725f);
                }
            }
            else if (gameTime >= chapter[3] + 2f && dialogSchedule == 20)
            {
                MolaCharacterFunction.Instance.SetSayDown();
                OrangeCharacterFunction.Instance.SetSayDown();
                bossSayUp(bossEmotion[3]);
                textBox.text = languageText[19];
            }
            else if (gameTime > chapter[3] + 2f && dialogSchedule == 21)
            {
                // Step 21 hands control to the fight. The boss gets the Boss tag, every portrait
                // and the dialog close, bossFighting stops both the timeline and playingchapter,
                // and dialogSchedule moves to 22, a value no block here reads.
                boss.tag = "Boss";
                molaCharacter.SetActive(false);
                orangeCharacter.SetActive(false);
                bossCharacter.SetActive(false);
                bossSayDown(bossEmotion[3]);
                OrangeCharacterFunction.Instance.SetSayDown();
                MolaCharacterFunction.Instance.SetSayDown();
                GameFunction.Instance.talking = false;
                dialog.SetActive(false);
                bossFighting = true;
                dialogSchedule++;
            }
        }

        if (gameTime > chapter[3] + 2f && dialogSchedule == 48)
        {
            // At dialogSchedule 48 the background is reset, the sea and speed lines are hidden,
            // bossFighting is cleared and the script moves to 49 in the same frame.
            // dialogScheduleAdd runs one second later.
            backGround.transform.position = new Vector3(0, 1.5f, 0);
            dialogSchedule++;
            seaWave.SetActive(false);
            PS_SpeedLine.SetActive(false);
            Invoke("dialogScheduleAdd", 1);
            bossFighting = false;
        }
        if (gameTime > chapter[3] + 2f && dialogSchedule == 49)
        {
            // From step 49 on, the background rises 0.02 units per second.
            backGround.transform.position += new Vector3(0, 0.02f * Time.deltaTime, 0);
        }
        // From 100 s on, this runs every frame. The white fade and the volume drop, 0.4% of the BGM
        // setting per frame, build up until NextStage loads the ending scene.
        if (gameTime > chapter[3] + 10f && dialogSchedule == 49)
        {
            GameFunction.Instance.FadeInOut(whiteBG, 0.31f);
            // With BGMV at 1 the volume drops 0.004 per frame and reaches 0 after 250 frames,
            // about 4 s at 60 fps. The save below also runs on every frame.
            GetComponent<AudioSource>().volume -= GameFunction.Instance.BGMV * 0.004f;//控制音樂大小
            GameFunction.Instance.playerdata.HeartAmount = MolaControl.Instance.heartAmount;
            GameFunction.Instance.playerdata.StarAmount = MolaControl.Instance.starAmount;
            GameFunction.Instance.SavePlayerData();
            // IsInvoking keeps a single NextStage call pending, set for 5 s of scaled time after
            // the first frame past 100 s.
            if (!IsInvoking("NextStage"))
            {
                Invoke("NextStage", 5);
            }
        }
    }
    /// <summary>
    /// Brings the pigeon forward to speak. It moves at most 0.2 units per call toward (-3.4, -1.3),
    /// so it reaches the spot only over several frames of repeated calls. It also gets full colour,
    /// the new sprite, the box facing +40, and the Talk2 sorting layer in place of the silent Talk
    /// layer.
    /// </summary>
    void pigeonSayUp(Sprite emotion)
    {
        Vector3 speakLocal = new Vector3(-3.4f, -1.3f, 0f);
        pigeonCharacter.transform.position = Vector3.MoveTowards(pigeonCharacter.transform.position, speakLocal, 0.2f);
        pigeonCharacter.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
        pigeonCharacter.GetComponent<SpriteRenderer>().sprite = emotion;
        dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        pigeonCharacter.GetComponent<SpriteRenderer>().sortingLayerName = "Talk2";
    }
    /// <summary>
    /// Reverse of pigeonSayUp: slides back 0.2 units per call toward (-4.4, -1.9), tints the sprite
    /// to half grey and returns it to the Talk layer.
    /// </summary>
    void pigeonSayDown()
    {
        Vector3 silenceLocal = new Vector3(-4.4f, -1.9f, 0f);
        pigeonCharacter.transform.position = Vector3.MoveTowards(pigeonCharacter.transform.position, silenceLocal, 0.2f);
        pigeonCharacter.GetComponent<SpriteRenderer>().color = new Vector4(0.5f, 0.5f, 0.5f, 1);
        pigeonCharacter.GetComponent<SpriteRenderer>().sortingLayerName = "Talk";
    }
    /// <summary>
    /// Boss counterpart of pigeonSayUp at (3.5, -1.0), with the box mirrored to -40; the sorting
    /// layer is left unchanged.
    /// </summary>
    void bossSayUp(Sprite emotion)
    {
        Vector3 speakLocal = new Vector3(3.5f, -1.0f, 0f);
        bossCharacter.transform.position = Vector3.MoveTowards(bossCharacter.transform.position, speakLocal, 0.2f);
        bossCharacter.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
        bossCharacter.GetComponent<SpriteRenderer>().sprite = emotion;
        dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
    }
    /// <summary>
    /// Slides the boss 0.4 units per call toward (4.1, -1.6) and greys it out. That spot is about
    /// 0.85 units from the speaking spot, so the move takes three calls.
    /// </summary>
    void bossSayDown(Sprite emotion)
    {
        Vector3 silenceLocal = new Vector3(4.1f, -1.6f, 0f);
        bossCharacter.transform.position = Vector3.MoveTowards(bossCharacter.transform.position, silenceLocal, 0.4f);
        bossCharacter.GetComponent<SpriteRenderer>().color = new Vector4(0.5f, 0.5f, 0.5f, 1);
    }
    /// <summary>
    /// Replaces the camera's local position instead of adding to it, so repeated shakes don't
    /// drift. Each axis gets a random value within ±magnitude, and z stays at -10.
    /// </summary>
    public void CameraShake(float magnitude)//抖動
    {
        float offsetX = Random.Range(-1.0f, 1.0f) * magnitude;
        float offsetY = Random.Range(-1.0f, 1.0f) * magnitude;
        stageCamera.transform.localPosition = new Vector3(offsetX, offsetY, -10);
    }
    /// <summary>
    /// Sets the time scale and GameFunction's gameSpeed back to 1. The ending calls it through
    /// Invoke one second after step 48.
    /// </summary>
    void dialogScheduleAdd()
    {
        Time.timeScale = 1f;
        GameFunction.Instance.gameSpeed = 1f;
    }
    void changeMusic()
    {
        // Second boss track, started by the Invoke from step 19.
        GetComponent<AudioSource>().clip = stageBossBGM[1];
        GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Skips the intro and the waves and jumps straight to the boss scene. gameTime becomes 90 - 5
    /// = 85, which lands in the fade-in window at the end of chapter 3. dialogSchedule = 10 is the
    /// value the first boss line waits for. monsterChapter = 61 matches no spawn gate, so no wave
    /// can fire after the jump.
    /// </summary>
    void BossFight()
    {
        // Starts fully opaque so the fade at 85 to 89 s runs again from the beginning.
        blackBG.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
        gameTime = chapter[3] - 5;
        dialogSchedule = 10;
        monsterChapter = 61;
        // Mola is made visible and placed at (-4.5, 0), because this path skips the intro reveal
        // at 8 s.
        MolaMola.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
        MolaMola.transform.position = new Vector3(-4.5f, 0f, 0f);
        // The sea waves are switched on here because the scene change at 52.5 s never runs on this
        // path.
        seaWave.SetActive(true);
        if (beta)
        {
            MolaControl.Instance.reMolaHp = 1f;
        }
    }
    void Restart()
    {
        // Sets the status to isTitle before TitleScene loads.
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;
        SceneManager.LoadScene("TitleScene");
    }
    void NextStage()
    {
        // Finishes the stage. It clears the boss-retry flag so the next load of this stage starts
        // from the intro, raises saved progress to 7 when it is lower, unlocks the stage
        // achievement, then loads EndScene.
        LessonFunction.Instance.stageBossFight = false;
        if (passStage < 7)
        {
            GameFunction.Instance.playerdata.PassStage = 7;
            GameFunction.Instance.SavePlayerData();
        }
        GameFunction.Instance.UnlockAchievement("Stage6_completed");
        SceneManager.LoadScene("EndScene");
    }
    private void LoadLanguageText()
    {
        // Fills all 20 lines for the language in curLanInt. Cases 1 and 2 hold two Chinese scripts
        // and case 3 Japanese; any other value, 0 included, falls to English. Each case writes
        // every index from 0 to 19, so no line keeps a value from another language.
        switch (GameFunction.Instance.curLanInt)
        {
            case 1:
                languageText[0] = "咕嗚！";
                languageText[1] = "快逃呀！";
                languageText[2] = "你...你會飛了！？";
                languageText[3] = "先不提這個！";
                languageText[4] = "你們害我工作搞砸, 老闆大發雷霆追過來了！";
                languageText[5] = "要怎麼替我負責啊！";
                languageText[6] = "...不是你先打過來的嗎？";
                languageText[7] = "總之抱歉呀, 我們會幫你說情的";
                languageText[8] = "啵啵啵";
                languageText[9] = "嗯？";
                languageText[10] = "省點力氣吧！\n你是逃不過我的手掌心的。";
                languageText[11] = "咕嗚 > < ";
                languageText[12] = "我們有話好說";
                languageText[13] = "嘿 ~？ \n你們要包庇她呀？";
                languageText[14] = "這小傢伙已經搞砸好多次了";
                languageText[15] = "這次我們也有責任, \n對她能不能通融下呢?";
                languageText[16] = "那我就連你們也一起懲罰吧！";
                languageText[17] = "啵啵啵";
                languageText[18] = "身為魚類，卻敢挑戰猛禽";
                languageText[19] = "讓你親自體會自己的無知吧！";
                break;
            case 2:
                languageText[0] = "咕呜！";
                languageText[1] = "快逃呀！";
                languageText[2] = "你...你会飞了！？";
                languageText[3] = "先不提这个！";
                languageText[4] = "你们害我工作搞砸, 老板大发雷霆追过来了！";
                languageText[5] = "要怎么替我负责啊！";
                languageText[6] = "...不是你先打过来的吗？";
                languageText[7] = "总之抱歉呀, 我们会帮你说情的";
                languageText[8] = "啵啵啵";
                languageText[9] = "嗯？";
                languageText[10] = "省点力气吧！\n你是逃不过我的手掌心的。";
                languageText[11] = "咕呜 > < ";
                languageText[12] = "我们有话好说";
                languageText[13] = "嘿 ~？ \n你们要包庇她呀？";
                languageText[14] = "这小家伙已经搞砸好多次了";
                languageText[15] = "这次我们也有责任, \n对她能不能通融下呢?";
                languageText[16] = "那我就连你们也一起惩罚吧！";
                languageText[17] = "啵啵啵";
                languageText[18] = "身为鱼类，却敢挑战猛禽";
                languageText[19] = "让你亲自体会自己的无知吧！";
                break;
            case 3:
                languageText[0] = "クー";
                languageText[1] = "逃げろ！";
                languageText[2] = "お前…飛べるようになったの！？";
                languageText[3] = "それは今は置いといて！";
                languageText[4] = "お前らのせいで仕事が台無しになって、\nボスが大激怒して追いかけてきたんだ！";
                languageText[5] = "どう責任取ってくれるんだよ！";
                languageText[6] = "…最初に殴りかかってきたのはそっちだろ？";
                languageText[7] = "とにかくごめんね、僕たちが弁解してあげるよ。";
                languageText[8] = "ポポポ";
                languageText[9] = "ん？";
                languageText[10] = "無駄な抵抗はやめなさい！\nこの私の手の中から逃れることはできないよ。";
                languageText[11] = "クー > <";
                languageText[12] = "話せば分かるよ。";
                languageText[13] = "ほう～？\n君たちは彼女をかばうつもりかい？";
                languageText[14] = "この子はもう何度も失敗してるんだ。";
                languageText[15] = "今回は私たちにも責任があります。\n彼女を少し大目に見てくれませんか？";
                languageText[16] = "それなら、あなたたちもまとめて罰してあげる！";
                languageText[17] = "ポポポ";
                languageText[18] = "魚類の分際で猛禽類に挑むなんて";
                languageText[19] = "自分の無知を身をもって思い知るがいい！";
                break;
            default:
                languageText[0] = "Coo!";
                languageText[1] = "Run away!";
                languageText[2] = "you can fly now!?";
                languageText[3] = "Let's not talk about that right now!";
                languageText[4] = "You messed up my work, and now my boss is furious and chasing after me!";
                languageText[5] = "How are you going to take responsibility for this?!";
                languageText[6] = "...Weren't you the one who attacked us first?";
                languageText[7] = "Anyway, sorry about that. We'll help explain things to your boss.";
                languageText[8] = "Pop Pop";
                languageText[9] = "Huh?";
                languageText[10] = "Save your energy! \nYou can't get away from my grasp!";
                languageText[11] = "Coo > <";
                languageText[12] = "Let's talk this out!";
                languageText[13] = "Oh~? \nYou're going to cover for her?";
                languageText[14] = "This little troublemaker has messed up so many times already.";
                languageText[15] = "We share some of the blame this time, \nso could you give her another chance?";
                languageText[16] = "Then I'll punish you all together!";
                languageText[17] = "Pop Pop";
                languageText[18] = "A mere fish daring to challenge a raptor?";
                languageText[19] = "Let me make you experience your ignorance firsthand!";
                break;    
        }
    }
}
