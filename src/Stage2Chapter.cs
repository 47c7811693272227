/*
 * Drives stage 2 from a stage clock. Update advances S2gameTime while no dialogue is open and no
 * boss fight is running. playingchapter compares that clock with fixed times and the chapter array
 * to fade the screen, spawn enemies and tips, move backgrounds and step through dialogue. Two
 * counters make events fire once: monsterChapter gates spawns and dialogSchedule gates dialogue
 * steps, and the Z or Keypad1 key advances dialogSchedule while GameFunction.Instance.talking is
 * set. Start loads and saves player data, then either plays the stage from the beginning or, when
 * LessonFunction.Instance.stageBossFight is set, calls BossFight to jump the clock and counters to
 * just before the boss. After the closing dialogue the screen fades, progress is saved and
 * NextStage loads the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Stage2Chapter : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake. Until then it holds whatever was last assigned, or null on the
    /// first load.
    /// </summary>
    public static Stage2Chapter Instance;
    /// <summary>
    /// Stage progress read from saved data in Start. NextStage raises the saved value to 3 only
    /// when this copy is below 3, so higher progress is never lowered.
    /// </summary>
    public int passStage;
    /// <summary>
    /// Count of unlocked music tracks, kept in step with playerdata.MusicAmount. Start lifts it to
    /// at least 4, and the boss music at dialogue step 17 lifts it to at least 5; neither path
    /// lowers a higher saved value.
    /// </summary>
    int musicAmount;
    /// <summary>
    /// Chapter start times in seconds of S2gameTime: index 0 starts the intro show, 1 the air-up
    /// section, 2 the surface section and 3 the boss. Many later times are offsets from these, so
    /// editing one entry shifts every event keyed to it. For example, the closing fade starts at
    /// chapter[3] + 9.5 = 134.5.
    /// </summary>
    public float[] chapter = { 9f, 65f, 83f, 125f };
    /// <summary>
    /// Stage clock in seconds; it is not Time.time. Update adds deltaTime only while no dialogue is
    /// open and no boss fight runs, so events keyed to it wait through conversations. BossFight
    /// overwrites it to skip ahead.
    /// </summary>
    public float S2gameTime;
    public AudioClip stage2BGM, stage2BossBGM;
    public GameObject PauseBlack;
    public GameObject MolaMola, BlackBG;
    public GameObject Dialog;
    /// <summary>
    /// Dialogue step counter. Values 0 to 4 are the opening talk and 5 means it has ended; 10 to 21
    /// are the pre-fight talk and 22 the fight; 50 to 57 are the closing talk and 58 the fade-out.
    /// Z or Keypad1 adds one per press while talking, and each step's block keys on its exact
    /// value.
    /// </summary>
    public int dialogSchedule;
    public GameObject dialogBox;
    public Text textBox;
    /// <summary>
    /// Filled by LoadLanguageText. The 22 slots match indices 0 to 21 used by the dialogue steps.
    /// </summary>
    public string[] languageText = new string[22];
    public GameObject MolaCharacter, OrangeCharacter, BossCharacter;
    /// <summary>
    /// Boss portrait sprites. The dialogue steps use indices 0, 1, 2, 4 and 5.
    /// </summary>
    public Sprite[] bossEmotion = new Sprite[6];
    /// <summary>
    /// Set true at dialogue step 21. While true, Update neither advances the clock nor calls
    /// playingchapter.
    /// </summary>
    public bool bossFighting;
    public GameObject greenBall, airUpFan, BackGroundItem, BackGrounddark, BackGroundBlue, island;
    /// <summary>
    /// Y the player settles at on the sea surface, both in the animated descent after chapter[2]
    /// and in the direct placement done by BossFight.
    /// </summary>
    public float seaLineY = -2.5f;
    public GameObject Exocoetus;
    /// <summary>
    /// Gate for the air-up section, and this class only ever clears it. The backgrounds scroll and
    /// jellyfish spawn between chapter[1] and chapter[2] only while it is true, and the surface
    /// transition after chapter[2] also requires it.
    /// </summary>
    public bool airUp;
    /// <summary>
    /// One-shot spawn counter. Each gated spawn requires an exact value and increments it, so each
    /// fires once and in order. The windowed fish spawns also require a value, so they stop once
    /// the next gated spawn moves the counter on. BossFight sets 13, past the last gate at 12.
    /// </summary>
    public int monsterChapter;
    public GameObject PterophyllumOrange, PterophyllumPurple, gorgasia, seaStar, turtle, jellyFish, seaReef, seagull;
    /// <summary>
    /// Three tip sprites per language, in the order x key, up key, down key: entries 0 to 2, 3 to
    /// 5, 6 to 8, and 9 to 11 for the default language.
    /// </summary>
    public Sprite[] tipPic = new Sprite[12];
    public GameObject tip_xKey, tip_upKey, tip_downKey;
    /// <summary>
    /// Activated and slid in once chapter[3] passes. It gets the "Boss" tag only when the pre-fight
    /// dialogue ends.
    /// </summary>
    public GameObject boss;
    
    void Awake()
    {

    }


    void Start()
    {
        Application.runInBackground = false;
        Instance = this;
        // Both start active. BlackBG is faded during the first seconds by playingchapter.
        MolaMola.SetActive(true);
        BlackBG.SetActive(true);
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isPlaying;
        GameFunction.Instance.stage = 2;
        // Data must be loaded before the reads below. The CurrentStage and MusicAmount changes are
        // written back by the save that follows.
        GameFunction.Instance.LoadPlayerData();
        passStage = GameFunction.Instance.playerdata.PassStage;
        GameFunction.Instance.playerdata.CurrentStage = 2;
        musicAmount = GameFunction.Instance.playerdata.MusicAmount;
        // Entering stage 2 guarantees at least four tracks. A saved 2 becomes 4 and is saved; a
        // saved 6 stays 6.
        if (musicAmount < 4)
        {
            musicAmount = 4;
            GameFunction.Instance.playerdata.MusicAmount = musicAmount;
        }
        GameFunction.Instance.SavePlayerData();
        // The closing fade subtracts a fraction of this same BGMV value from the volume each
        // frame.
        GetComponent<AudioSource>().volume = GameFunction.Instance.BGMV;
        // Sets the orange state and its idle animation before any BossFight call, which then
        // switches to the jump state.
        MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
        MolaMola.GetComponent<Animator>().SetBool("OrangeIdle", true);
        // Boss-retry path: BossFight moves the clock and counters to just before the boss. The
        // flag is cleared right after, so it stays false until dialogue step 17 sets it again.
        if (LessonFunction.Instance.stageBossFight == true) { 
            BossFight();
        }
        LessonFunction.Instance.stageBossFight = false;
        // Runs last, after BossFight, which uses no text. The first line is needed at 7.5 s of
        // stage time.
        LoadLanguageText();

    }


    void Update()
    {

        switch (GameFunction.Instance.gameStatus)
        {
            case GameFunction.GameStatus.isPlaying:
                // Pausing sets timeScale to 0, which stops deltaTime-driven movement and the stage
                // clock. The music is paused rather than stopped, so it keeps its position.
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    GameFunction.Instance.gameStatus = GameFunction.GameStatus.Pause;
                    Time.timeScale = 0f;
                    PauseBlack.SetActive(true);
                    SourceFunction.Instance.enterSound();
                    GetComponent<AudioSource>().Pause();
                }
                break;
        }
        // Checked again after the switch, so the frame in which Escape is pressed skips the stage
        // logic.
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // The clock freezes during dialogue, so events timed after a conversation start only
            // after it ends. The opening talk begins at 7.5 s, and the clock resumes from about
            // 7.5 s once step 4 closes it.
            if (!GameFunction.Instance.talking && !bossFighting)
            {
                S2gameTime = S2gameTime + Time.deltaTime;
            }
            if (!bossFighting)
            {
                playingchapter();
            }
            // Playing chapter already ran earlier in this Update, so the step chosen by this press
            // is shown on the next frame.
            if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Keypad1))
            {
                if (GameFunction.Instance.talking == true)
                {
                    dialogSchedule++;
                }
            }
        }
    }
    /// <summary>
    /// Runs every frame in which the boss fight is not active and checks each timed event in order.
    /// Most blocks run again on every frame their condition holds, so they must tolerate repeating.
    /// One-shot events move monsterChapter, dialogSchedule or airUp past their own condition in the
    /// same block.
    /// </summary>
    public void playingchapter()
    {

        //Chapter 1 : appear
        if (S2gameTime >= 2f && S2gameTime < 6f)
        {
            // Runs on each frame from 2 to 6 s. The closing fade uses the same helper with +0.31.
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }
        if (S2gameTime > 6f && S2gameTime < chapter[1])
        {
            // Uses Time.time, not the stage clock, so it keeps firing while the opening dialogue
            // freezes S2gameTime. It is true on the frame just after a whole second passes. At
            // Time.time 12.01 with deltaTime 0.016, 12.01 % 1 = 0.01 ≤ 0.016, so two balls spawn
            // about once per second.
            if (Time.time % 1f <= Time.deltaTime)
            {
                Instantiate(greenBall, new Vector3(Random.Range(-5f, 5f), Random.Range(4.5f, 5f), 0f), transform.rotation);
                Instantiate(greenBall, new Vector3(Random.Range(-5f, 5f), Random.Range(4.5f, 5f), 0f), transform.rotation);
            }
        }
        // Steps 0 to 3 each run again every frame while their value holds, reapplying the same
        // portrait state; only a key press moves them on. The clock stops just past 7.5 s, so
        // every step sees S2gameTime above 7.5.
        if (S2gameTime > 7.5f && dialogSchedule == 0)
        {
            GameFunction.Instance.talking = true;
            Dialog.SetActive(true);
            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayUp();
            OrangeCharacterFunction.Instance.SetBrowSmile();
            OrangeCharacterFunction.Instance.SetEyeNormal();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            OrangeCharacterFunction.Instance.SetEmoteHappy(true);
            textBox.text = languageText[0];
            // A positive x scale of 40 is used whenever the orange or Mola character speaks.
            // bossSayUp sets -40, which mirrors the box toward the boss.
            dialogBox.transform.localScale = new Vector3(40f,dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S2gameTime > 7.5f && dialogSchedule == 1)
        {
            OrangeCharacterFunction.Instance.SetSayUp();
            OrangeCharacterFunction.Instance.SetEmoteHappy(false);
            OrangeCharacterFunction.Instance.SetEyeHappy();
            textBox.text = languageText[1];
        }
        if (S2gameTime > 7.5f && dialogSchedule == 2)
        {
            OrangeCharacterFunction.Instance.SetSayUp();
            textBox.text = languageText[2];
        }
        if (S2gameTime > 7.5f && dialogSchedule == 3)  // dialogue Mola
        {
            MolaCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayUp();
            textBox.text = languageText[3];
        }
        // Step 4 is the only opening step that advances itself. The music therefore starts once,
        // and dialogSchedule 5 ends the opening talk.
        if (S2gameTime > 7.5f && dialogSchedule == 4)
        {
            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(false);
            GetComponent<AudioSource>().clip = stage2BGM;
            GetComponent<AudioSource>().Play(); 
            GameFunction.Instance.talking = false;
            Dialog.SetActive(false);
            dialogSchedule++;
        }
        // Runs on each frame from 9 to 16 s.
        if (S2gameTime >= chapter[0] && S2gameTime <= chapter[0] + 7f)
        {
            GameFunction.Instance.appearShow(gameObject, new Vector3(-4f, 1.5f, 0f), new Vector3(4f, 1.5f, 0f),
                3.75f, 2.7f);
        }

        if (S2gameTime > 10f && monsterChapter == 0)
        {
            Instantiate(tip_xKey, new Vector3(-3f, 2.5f, 0f), transform.rotation);
            Instantiate(seaStar, new Vector3(6f, 0f, 0f), transform.rotation);
            monsterChapter++;
        }
        // The modulo test is true on a frame where the stage clock has just crossed a multiple of
        // 0.25, so this one-second window spawns about four fish. The later 0.2 windows spawn
        // about five per second.
        if (S2gameTime > 13f && S2gameTime < 14f && monsterChapter == 1)
        {
            if (S2gameTime % 0.25f <= Time.deltaTime)
            {
                Instantiate(PterophyllumOrange, new Vector3(2f, 4f, 0f), transform.rotation);
            }
        }
        if (S2gameTime > 16f && S2gameTime < 17f && monsterChapter == 1)
        {
            if (S2gameTime % 0.25f <= Time.deltaTime)
            {
                Instantiate(PterophyllumOrange, new Vector3(1f, -4f, 2f), transform.rotation);
                // Sets this object's own sprite to fully transparent each time a fish spawns in
                // this window.
                GetComponent<SpriteRenderer>().color = new Vector4(0f, 0f, 0f, 0f);
            }
        }
        if (S2gameTime > 19f && S2gameTime < 21f && monsterChapter == 1)
        {
            if (S2gameTime % 0.2f <= Time.deltaTime)
            {
                Instantiate(PterophyllumOrange, new Vector3(2.5f, 4f, 0f), transform.rotation);
            }
        }
        if (S2gameTime > 22f && S2gameTime < 24f && monsterChapter == 1)
        {
            if (S2gameTime % 0.2f <= Time.deltaTime)
            {
                Instantiate(PterophyllumOrange, new Vector3(1.5f, -4f, 2f), transform.rotation);
            }
        }
        // Ends the first fish waves. The windows from 13 to 24 s require monsterChapter 1, so
        // moving it to 2 here also stops them.
        if (S2gameTime > 24f && monsterChapter == 1)
        {
            monsterChapter++;
            Instantiate(gorgasia, new Vector3(3f, -3f, 0f), transform.rotation);
            Instantiate(gorgasia, new Vector3(4f, -3f, 0f), transform.rotation);
            Instantiate(gorgasia, new Vector3(5f, -3f, 0f), transform.rotation);
        }
        if (S2gameTime > 25f && monsterChapter == 2)
        {
            Instantiate(seaStar, new Vector3(3.5f, -4f, 2f), transform.rotation);
            monsterChapter++;
        }
        if (S2gameTime > 27f && monsterChapter == 3)
        {
            Instantiate(seaStar, new Vector3(3.2f, 4f, 2f), transform.rotation);
            monsterChapter++;
        }
        if (S2gameTime > 29f && monsterChapter == 4)
        {
            Instantiate(seaStar, new Vector3(6f, 2f, 1f), transform.rotation);
            Instantiate(seaStar, new Vector3(6f, -2f, 1f), transform.rotation);
            monsterChapter++;
        }
    // These three windows require monsterChapter 5, which the turtle spawn at 41 s moves to 6.
    // From 38 to 40 s the purple and orange windows overlap, so both fish spawn on each tick.
    if (S2gameTime > 31f && S2gameTime < 32.5f && monsterChapter == 5)
        {
            if (S2gameTime % 0.2f <= Time.deltaTime)
            {
                Instantiate(PterophyllumOrange, new Vector3(2f, -4f, 2f), transform.rotation);
            }
        }
        if (S2gameTime > 34f && S2gameTime < 40f && monsterChapter == 5)
        {
            if (S2gameTime % 0.2f <= Time.deltaTime)
            {
                Instantiate(PterophyllumPurple, new Vector3(2.4f, 4f, 0f), transform.rotation);
            }
        }
        if (S2gameTime > 38f && S2gameTime < 40f && monsterChapter == 5)
        {
            if (S2gameTime % 0.2f <= Time.deltaTime)
            {
                Instantiate(PterophyllumOrange, new Vector3(1.9f, -4f, 2f), transform.rotation);
            }
        }
        if (S2gameTime > 41f && monsterChapter == 5)
        {
            Instantiate(turtle, new Vector3(6.5f, 0f, 0f), transform.rotation);
            monsterChapter++;
        }
        if (S2gameTime > 48f && monsterChapter == 6)
        {
            Instantiate(seaStar, new Vector3(6.5f, 0f, 3f), transform.rotation);
            monsterChapter++;
        }

        // Chapter 3 : airUp
        if (S2gameTime >= chapter[1] && monsterChapter == 7)
        {
            monsterChapter++;
            // The field is overwritten with the spawned copy. The Destroy(airUpFan) in the surface
            // transition therefore removes that copy.
            airUpFan = Instantiate(airUpFan, new Vector3(12f, 0f, 0f), transform.rotation);
        }
        // From 65 to 83 s with airUp set, the item layer drops 10 units per second and the dark
        // layer 1 unit per second. Jellyfish fall in from y 4.2 every 0.2 s until 75 s (chapter[2]
        // - 8).
        if(S2gameTime >= chapter[1] && S2gameTime < chapter[2] && airUp== true)
        {
            BackGroundItem.transform.position = BackGroundItem.transform.position + new Vector3(0f,-10f*Time.deltaTime, 0f);
            BackGrounddark.transform.position = BackGrounddark.transform.position + new Vector3(0f, -1f * Time.deltaTime, 0f);
            if (S2gameTime < chapter[2] - 8f)
            {
                if (S2gameTime % 0.2f <= Time.deltaTime)
                {
                    Instantiate(jellyFish, new Vector3(Random.Range(-5f, 5f), 4.2f, 0f), transform.rotation);
                }
            }
        }
        // Surface transition. It repeats every frame from 83 s until the next block clears airUp
        // at 86.5 s.
        if (S2gameTime >= chapter[2] && airUp == true)
        {
            float seaLine = 2.5f;
            BackGroundBlue.SetActive(true);
            // Rises at 15 units per second. MoveTowards returns the exact target once it is within
            // reach, which is what lets the equality test below become true.
            BackGroundBlue.transform.position = Vector3.MoveTowards(BackGroundBlue.transform.position, new Vector3(0f, seaLine, 0f), 15f * Time.deltaTime);
            Destroy(airUpFan);
            // While the background is still moving, the player is pulled toward y 3 and enemies
            // are cleared on each frame. Once the background arrives, the player sinks to seaLineY
            // at Mathf.MoveTowards(2, 40, 5) = 7 units per second.
            if (BackGroundBlue.transform.position.y == seaLine)
            {             
                    MolaMola.transform.position = Vector3.MoveTowards(MolaMola.transform.position,
                    new Vector3(MolaMola.transform.position.x, seaLineY, 0f), Mathf.MoveTowards(2f, 40f, 5f) * Time.deltaTime);
            }
            else if(MolaMola.transform.position.y < 3f)
            {
                MolaMola.transform.position = Vector3.Lerp(MolaMola.transform.position,
                   new Vector3(MolaMola.transform.position.x, 3f, 0f) ,2f * Time.deltaTime);
                MolaControl.Instance.ToState(MolaControl.Instance.molaJumpDownState);
                GameFunction.Instance.ClearEnemy();
            }
        }
        // Fires once, because it clears airUp, which its own condition and the two blocks above
        // require.
        if (S2gameTime >= chapter[2] + 3.5f && airUp == true)
        {
            airUp = false;
            Destroy(BackGroundItem);
            MolaControl.Instance.ToState(MolaControl.Instance.molaJumpState);
            // The interval is drawn once, when the repeat is scheduled, so all flying fish in a
            // run share one spacing between 0.1 and 1.5 s.
            InvokeRepeating("ExocoetusFly", 0f, Random.Range(0.1f, 1.5f));
            Instantiate(tip_upKey, new Vector3(-3f, 2.5f, 0f), transform.rotation);
        }
        // Surface spawns at 86.5, 95, 98, 104 and 117 s step monsterChapter from 8 to 13. Seagulls
        // come from the right between 91.5 and 102 s and from the left between 97 and 103 s, each
        // about every 1.5 s.
        if (S2gameTime > chapter[2] + 3.5f && monsterChapter == 8)
        {
            Instantiate(seaReef, new Vector3(7.5f, -2.75f, 0f), transform.rotation);
            monsterChapter++;
        }
        if (S2gameTime > chapter[2] + 8.5f && S2gameTime < chapter[2] + 19f)
        {
            if (S2gameTime % 1.5f <= Time.deltaTime)
            {
                Instantiate(seagull, new Vector3(7.5f, 3.3f, 0f), transform.rotation);
            }
        }
        if (S2gameTime > chapter[2] + 12f && monsterChapter == 9)
        {
            Instantiate(seaReef, new Vector3(7.5f, -3f, 0f), transform.rotation);
            monsterChapter++;
        }
        if (S2gameTime > chapter[2] + 14f && S2gameTime < chapter[2] + 20f)
        {
            if (S2gameTime % 1.5f <= Time.deltaTime)
            {
                Instantiate(seagull, new Vector3(-7.3f, 2.8f, 0f), transform.rotation);
            }
        }
        if (S2gameTime > chapter[2] + 15f && monsterChapter == 10)
        {
            Instantiate(seaReef, new Vector3(7.5f, -2.5f, 0f), transform.rotation);
            monsterChapter++;
        }
        if (S2gameTime > chapter[2] + 21f && monsterChapter == 11)
        {
            Instantiate(tip_downKey, new Vector3(-3f, 2.5f, 0f), transform.rotation);
            Instantiate(turtle, new Vector3(7f, -2.5f, 1f), transform.rotation);
            monsterChapter++;
        }
        if (S2gameTime > chapter[2] + 34f && monsterChapter == 12)
        {
            Instantiate(seaReef, new Vector3(7.5f, -3.3f, 0f), transform.rotation);
            // Last gated spawn, moving the counter from 12 to 13, the value BossFight sets
            // directly.
            Instantiate(island, new Vector3(11f, 0.3f, 0f), transform.rotation);
            monsterChapter++;
        }

        // chapter4 boss
        
        if (S2gameTime >= chapter[3]-6f && S2gameTime <= chapter[3]-2f && BlackBG.GetComponent<SpriteRenderer>().color.a > 0f)
        {
            // Fades while the stage clock is between 119 and 123 s and BlackBG still has alpha.
            // BossFight makes BlackBG opaque and sets the clock to 118.5 s, so a boss retry passes
            // through this fade.
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
            MolaControl.Instance.ToState(MolaControl.Instance.molaJumpState);
        }
        // From 125 s this pins dialogSchedule to 10 every frame, whatever its earlier value: 5
        // after the opening, 49 after BossFight. It stops once step 10 sets talking. 50 is the
        // first value it leaves alone, which is why the closing talk starts there.
        if (S2gameTime > chapter[3] && !GameFunction.Instance.talking && dialogSchedule < 50)
        {
            boss.SetActive(true);
            boss.transform.position = Vector3.MoveTowards(boss.transform.position, new Vector3(2.1f, -1f, 0f), 2.2f * Time.deltaTime);
            dialogSchedule = 10;
        }
        // Steps 10 to 13 wait for chapter[3]+6, where the clock stops once step 10 shows. Steps 14
        // to 20 use smaller offsets, but the schedule cannot reach them before step 10 has shown,
        // so the real wait is set by the earliest step.
        if (S2gameTime > chapter[3]+6f && dialogSchedule == 10)
        {
            GameFunction.Instance.talking = true;
            Dialog.SetActive(true);
            BossCharacter.SetActive(true);

            // bossSayUp moves the portrait at most 0.2 units per call. Because the step runs again
            // each frame, the portrait slides over several frames.
            bossSayUp(BossCharacter);
            textBox.text = languageText[4];
        }
        if (S2gameTime > chapter[3] + 6f && dialogSchedule == 11)
        {

            GameFunction.Instance.talking = true;
            Dialog.SetActive(true);
            BossCharacter.SetActive(true);

            bossSayUp(BossCharacter); BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[0];
            textBox.text = languageText[5];
        }
        if (S2gameTime > chapter[3] + 6f && dialogSchedule == 12)  // dialogue orange
        {
            OrangeCharacter.SetActive(true);
            bossSayDown(BossCharacter);
            OrangeCharacterFunction.Instance.SetSayUp();
            OrangeCharacterFunction.Instance.SetBrowNormal();
            OrangeCharacterFunction.Instance.SetEyeMimi();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            textBox.text = languageText[6];
            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S2gameTime > chapter[3] + 6f && dialogSchedule == 13)
        {
            bossSayDown(BossCharacter);
            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayUp();
            OrangeCharacterFunction.Instance.SetBrowNormal();
            OrangeCharacterFunction.Instance.SetEyeMimi();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            OrangeCharacterFunction.Instance.SetEmoteQuest(true);
            textBox.text = languageText[7];
            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S2gameTime > chapter[3] + 3f && dialogSchedule == 14)
        {
            bossSayUp(BossCharacter); BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[1];
            OrangeCharacterFunction.Instance.SetSayDown();
            textBox.text = languageText[8];
        }
        if (S2gameTime > chapter[3] + 3f && dialogSchedule == 15)
        {
            textBox.text = languageText[9];
        }
        if (S2gameTime > chapter[3] + 3f && dialogSchedule == 16)
        {
            bossSayDown(BossCharacter);
            OrangeCharacterFunction.Instance.SetSayUp();
            textBox.text = languageText[10];
            OrangeCharacterFunction.Instance.SetBrowSmile();
            OrangeCharacterFunction.Instance.SetEyeHappy();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S2gameTime > chapter[3] + 3f && dialogSchedule == 17)
        {
            bossSayUp(BossCharacter); BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[2];
            OrangeCharacterFunction.Instance.SetSayDown();
            textBox.text = languageText[11];
            OrangeCharacterFunction.Instance.SetBrowSmile();
            OrangeCharacterFunction.Instance.SetEyeHappy();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            // The clip check makes this run once even though step 17 repeats every frame. The boss
            // music starts, and the retry flag is set so that a later Start of this scene with the
            // flag still true goes straight to BossFight. The music count also rises to at least
            // 5.
            if (GetComponent<AudioSource>().clip != stage2BossBGM)
            {
                GetComponent<AudioSource>().clip = stage2BossBGM;
                GetComponent<AudioSource>().Play();
                LessonFunction.Instance.stageBossFight = true;
                if (musicAmount < 5)
                {
                    musicAmount = 5;
                    GameFunction.Instance.playerdata.MusicAmount = musicAmount;
                    GameFunction.Instance.SavePlayerData();
                }
            }
        }
        if (S2gameTime > chapter[3] + 3f && dialogSchedule == 18)
        {
            bossSayDown(BossCharacter);
            OrangeCharacterFunction.Instance.SetSayUp();
            textBox.text = languageText[12];
            OrangeCharacterFunction.Instance.SetBrowUnhappy();
            OrangeCharacterFunction.Instance.SetEyeHappy();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            OrangeCharacterFunction.Instance.SetEmoteAwkward(true);
            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S2gameTime > chapter[3] + 3f && dialogSchedule == 19)
        {
            bossSayUp(BossCharacter); BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[2];
            OrangeCharacterFunction.Instance.SetSayDown();
            textBox.text = languageText[13];
        }
        if (S2gameTime > chapter[3] + 3f && dialogSchedule == 20) 
        {

            bossSayDown(BossCharacter);
            MolaCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayUp();
            textBox.text = languageText[14];
            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S2gameTime > chapter[3] + 6f && dialogSchedule == 21)
        {
            // Closes the pre-fight talk, tags the boss, sets bossFighting and moves to 22, so it
            // runs once. After this, Update freezes the clock and skips this method. Steps 50
            // onward run only after bossFighting is cleared and dialogSchedule is set to 50.
            boss.tag = "Boss";
            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(false);
            BossCharacter.SetActive(false);
            bossSayDown(BossCharacter);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayDown();
            GameFunction.Instance.talking = false;
            Dialog.SetActive(false);
            bossFighting = true;
            dialogSchedule++;
        }
        // The clock stopped just past 131 s when step 10 opened. After the fight it must run about
        // 3 more seconds, past 134, before this closing talk opens and stops it again.
        if (S2gameTime > chapter[3] + 9f && dialogSchedule == 50)
        {
            Dialog.SetActive(true);
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[4];
            textBox.text = languageText[15];

            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(false);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayDown();
            // In the closing talk, boss lines set the box scale to -40 and lines for the orange or
            // Mola character set +40. Each step sets the scale after any bossSayUp call, which
            // also sets -40.
            dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S2gameTime > chapter[3] + 9f && dialogSchedule == 51)
        {
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayDown(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[4];
            textBox.text = languageText[16];
            OrangeCharacterFunction.Instance.SetBrowSmile();
            OrangeCharacterFunction.Instance.SetEyeHappy();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            OrangeCharacterFunction.Instance.SetEmoteHappy(true);
            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayUp();
            MolaCharacterFunction.Instance.SetSayDown();
            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S2gameTime > chapter[3] + 9f && dialogSchedule == 52)
        {

            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[5];
            textBox.text = languageText[17];

            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayDown();
            dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S2gameTime > chapter[3] + 9f && dialogSchedule == 53)
        {
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayDown(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[5];
            textBox.text = languageText[18];
            OrangeCharacterFunction.Instance.SetBrowSmile();
            OrangeCharacterFunction.Instance.SetEyeNormal();
            OrangeCharacterFunction.Instance.SetMouthO();
            OrangeCharacterFunction.Instance.SetEmoteQuest(true);
            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayUp();
            MolaCharacterFunction.Instance.SetSayDown();
            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S2gameTime > chapter[3] + 9f && dialogSchedule == 54)
        {
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[4];
            textBox.text = languageText[19];

            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayDown();
            dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }

        if (S2gameTime > chapter[3] + 9f && dialogSchedule == 55)
        {
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayUp(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[5];
            textBox.text = languageText[20];

            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayDown();
            dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S2gameTime > chapter[3] + 9f && dialogSchedule == 56)
        {
            GameFunction.Instance.talking = true;
            BossCharacter.SetActive(true);
            bossSayDown(BossCharacter);
            BossCharacter.GetComponent<SpriteRenderer>().sprite = bossEmotion[5];
            textBox.text = languageText[21];

            MolaCharacter.SetActive(true);
            OrangeCharacter.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayUp();
            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
        }
        if (S2gameTime > chapter[3] + 9f && dialogSchedule == 57)
        {
            // Step 57 closes the talk and moves to 58 once. The clock then resumes and must pass
            // 134.5 s, about half a second more, before the fade block runs.
            Dialog.SetActive(false);
            GameFunction.Instance.talking = false;
            BossCharacter.SetActive(false);
            bossSayDown(BossCharacter);
            MolaCharacter.SetActive(false);
            OrangeCharacter.SetActive(false);

            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayDown();
            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
            dialogSchedule++;
        }
        // Every step from 58 onward never changes dialogSchedule, so this runs every frame. It
        // fades, lowers volume by 0.4% of BGMV per frame, saves, and queues NextStage once.
        if (S2gameTime > chapter[3] + 9.5f && dialogSchedule == 58)
        {
            GameFunction.Instance.FadeInOut(BlackBG, 0.31f);
            // At BGMV 0.8 this removes 0.0032 per frame, so a track at that volume reaches 0 after
            // 250 frames.
            GetComponent<AudioSource>().volume -= GameFunction.Instance.BGMV * 0.004f;
            // Heart and star counts are copied from the player controller into player data and
            // saved on every frame of the fade.
            GameFunction.Instance.playerdata.HeartAmount = MolaControl.Instance.heartAmount;
            GameFunction.Instance.playerdata.StarAmount = MolaControl.Instance.starAmount;
            GameFunction.Instance.SavePlayerData();
            if (!IsInvoking("NextStage"))
            {
                Invoke("NextStage", 5f);
            }
        }
    }
    /// <summary>
    /// Called by the repeating invoke scheduled at 86.5 s. Nothing in this class cancels the
    /// repeat, so after chapter[2] + 20 = 103 s each call returns without spawning.
    /// </summary>
    void ExocoetusFly()
    {
        if (S2gameTime < chapter[2] + 20f)
        {
            // Spawns at a random x from -5 to 4 and y from -1.5 to -0.2.
            Instantiate(Exocoetus, new Vector3(Random.Range(-5f, 4f), Random.Range(-1.5f, -0.2f), 0f), transform.rotation);
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// Moves the boss portrait at most 0.2 units per call toward (3.5, -1), sets it to full
    /// brightness, and mirrors the dialogue box toward the boss. Dialogue steps call it every
    /// frame, so from (4.1, -1.6), about 0.85 units away, it arrives after 5 calls.
    /// </summary>
    void bossSayUp(GameObject gobj)
    {
        Vector3 speakLocal = new Vector3(3.5f, -1f, 0f);
        gobj.transform.position = Vector3.MoveTowards(gobj.transform.position, speakLocal, 0.2f);
        gobj.GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 1f);
        dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
    }
    /// <summary>
    /// Moves the portrait at most 0.4 units per call toward (4.1, -1.6), so the same 0.85 distance
    /// takes 3 calls, and tints it 50% grey. It leaves the box scale alone, so callers set the
    /// scale themselves.
    /// </summary>
    void bossSayDown(GameObject gobj)
    {
        Vector3 silenceLocal = new Vector3(4.1f, -1.6f, 0f);
        gobj.transform.position = Vector3.MoveTowards(gobj.transform.position, silenceLocal, 0.4f);
        gobj.GetComponent<SpriteRenderer>().color = new Vector4(0.5f, 0.5f, 0.5f, 1f);
    }
    /// <summary>
    /// Sets the stage clock to chapter[3] - 6.5 = 118.5 s, half a second before the fade window,
    /// with the sea background and player already at the surface. monsterChapter 13 skips every
    /// one-shot spawn. dialogSchedule 49 is below 50, so at 125 s the boss block pins it to 10 and
    /// the pre-fight talk runs as usual.
    /// </summary>
    void BossFight()
    {
        float seaLine = 2.5f;
        BackGroundBlue.SetActive(true);
        BackGroundBlue.transform.position = new Vector3(0f, seaLine, 0f);
        MolaMola.transform.position = new Vector3(MolaMola.transform.position.x, seaLineY, 0f);
        airUp = false;
        Destroy(BackGroundItem);
        MolaControl.Instance.ToState(MolaControl.Instance.molaJumpState);
        // Plays the stage track rather than the boss track. Step 17's clip check then still finds
        // a different clip and switches to the boss music at that point.
        GetComponent<AudioSource>().clip = stage2BGM;
        GetComponent<AudioSource>().Play();
        // Made opaque so the boss fade has something to fade, since the fade's condition needs
        // alpha above 0.
        BlackBG.GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 1f);
        S2gameTime = chapter[3] - 6.5f;
        GameFunction.Instance.talking = false;
        dialogSchedule = 49;
        monsterChapter = 13;
    }
    private void Restart()
    {
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;
        SceneManager.LoadScene("TitleScene");
    }
    /// <summary>
    /// Runs 5 s after the closing fade starts. Clears the retry flag so the next Start of this
    /// scene plays from the beginning, and raises saved progress to 3 only if it is lower. Trial
    /// builds go to the title scene instead of Stage3.
    /// </summary>
    void NextStage()
    {
        LessonFunction.Instance.stageBossFight = false;
        // A saved 2 becomes 3 and is saved; a saved 4 stays 4 and nothing is written here.
        if (passStage < 3)
        {
            GameFunction.Instance.playerdata.PassStage = 3;
            GameFunction.Instance.SavePlayerData();
        }
        GameFunction.Instance.UnlockAchievement("Stage2_completed");
        if (LessonFunction.Instance.trial == false)
        {
            SceneManager.LoadScene("Stage3");
        }
        else
        {
            SceneManager.LoadScene("TitleScene");
        }
    }
    void LoadLanguageText()
    {
        // curLanInt 1, 2 and 3 pick the three listed text sets, and any other value, including 0,
        // falls to default. Every case fills all 22 entries and the three tip sprites, so no text
        // from another language remains.
        switch (GameFunction.Instance.curLanInt)
        {
            case 1://Chinese
                languageText[0] = "嘿嘿！";
                languageText[1] = "因為不放心你，所以還是跟來了。";
                languageText[2] = "我會好好支援你的！";
                languageText[3] = "啵啵啵";
                languageText[4] = "咕嗚！";
                languageText[5] = "這裡居然有其他人！";
                languageText[6] = "這應該是我的台詞吧！";
                languageText[7] = "在拍魯賓遜漂流記嗎？";
                languageText[8] = "我可不是罹難哦，我正在送信。";
                languageText[9] = "這是我身為郵差而幫助人們能互相聯繫的偉大工作呢！";
                languageText[10] = "還好我家有網路，要跟遠方的朋友聊天簡直輕而易舉呢。";
                languageText[11] = "所以你是在瞧不起我的工作嗎！？";
                languageText[12] = "我可沒有這樣說...";
                languageText[13] = "不用狡辯了！讓你嚐嚐天各一方的人們思念有多強大吧！";
                languageText[14] = "啵啵啵";
                languageText[15] = "咕嗚...船漏水了，不太妙，我可不會游泳呀。";
                languageText[16] = "原來你是旱鴨子啊！";
                languageText[17] = "才不是鴨子，我是隻小小信鴿。";
                languageText[18] = "明明是鴿子卻不會飛？";
                languageText[19] = "人家只是還沒學會而已啦！";
                languageText[20] = "真狡猾！都能騎著魚幫你游泳。";
                // Only the last closing line depends on the trial flag. Trial builds show a notice
                // about returning to the title, which matches NextStage loading the title scene in
                // trial builds.
                if (!LessonFunction.Instance.trial)
                {
                    languageText[21] = "啵啵啵";
                }
                else
                {
                    languageText[21] = "體驗版到此，將返回標題畫面。";
                }

                // Sets the sprites on the tip objects before any tip is spawned (the first at 10
                // s), so spawned tips show this language's key pictures.
                tip_xKey.GetComponent<SpriteRenderer>().sprite = tipPic[0];
                tip_upKey.GetComponent<SpriteRenderer>().sprite = tipPic[1];
                tip_downKey.GetComponent<SpriteRenderer>().sprite = tipPic[2];
                break;

            case 2://Chinese simple
                languageText[0] = "嘿嘿！";
                languageText[1] = "因为不放心你，所以还是跟来了。";
                languageText[2] = "我会好好支援你的！";
                languageText[3] = "啵啵啵";
                languageText[4] = "咕呜！";
                languageText[5] = "这里居然有其他人！";
                languageText[6] = "这应该是我的台词吧！";
                languageText[7] = "在拍鲁宾逊漂流记吗？";
                languageText[8] = "我可不是罹难哦，我正在送信。";
                languageText[9] = "这是我身为邮差而帮助人们能互相联系的伟大工作呢！";
                languageText[10] = "还好我家有网路，要跟远方的朋友聊天简直轻而易举呢。";
                languageText[11] = "所以你是在瞧不起我的工作吗！？";
                languageText[12] = "我可没有这样说...";
                languageText[13] = "不用狡辩了！让你尝尝天各一方的人们思念有多强大吧！";
                languageText[14] = "啵啵啵";
                languageText[15] = "咕呜...船漏水了，不太妙，我可不会游泳呀。";
                languageText[16] = "原来你是旱鸭子啊！";
                languageText[17] = "才不是鸭子，我是只小小信鸽。";
                languageText[18] = "明明是鸽子却不会飞？";
                languageText[19] = "人家只是还没学会而已啦！";
                languageText[20] = "真狡猾！都能骑着鱼帮你游泳。";
                if (!LessonFunction.Instance.trial)
                {
                    languageText[21] = "啵啵啵";
                }
                else
                {
                    languageText[21] = "体验版到此，将返回标题画面。";
                }
                tip_xKey.GetComponent<SpriteRenderer>().sprite = tipPic[3];
                tip_upKey.GetComponent<SpriteRenderer>().sprite = tipPic[4];
                tip_downKey.GetComponent<SpriteRenderer>().sprite = tipPic[5];
                break;

            case 3://Japan
                languageText[0] = "えへへ！";
                languageText[1] = "心配だったから、ついてきちゃった。";
                languageText[2] = "しっかりサポートするよ！";
                languageText[3] = "ポポポ";
                languageText[4] = "クー";
                languageText[5] = "ここに他の人がいるなんて！";
                languageText[6] = "それは私のセリフでしょ！";
                languageText[7] = "『ロビンソン漂流記』でも撮影してるの？";
                languageText[8] = "難破したわけじゃないよ、手紙を届けてる最中なんだ。";
                languageText[9] = "これは郵便屋として、人々を繋ぐ大事な仕事なんだよ！";
                languageText[10] = "家にネットがあってよかった、遠くの友達と簡単にチャットできるしね。";
                languageText[11] = "だから私の仕事を馬鹿にしてるの！？";
                languageText[12] = "そんなこと言ってないよ...";
                languageText[13] = "言い訳は無用！離れた人々の想いの強さを思い知れ！";
                languageText[14] = "ポポポ";
                languageText[15] = "クー...船が浸水してきた。やばい、泳げないんだよね。";
                languageText[16] = "えっ、あなたはカナヅチだったの？";
                languageText[17] = "カナヅチじゃないよ、私は伝書鳩だよ。";
                languageText[18] = "鳩なのに飛べないの？";
                languageText[19] = "まだ練習中なだけだもん！";
                languageText[20] = "ずるい！魚に乗って泳がせてもらえるなんて。";
                if (!LessonFunction.Instance.trial)
                {
                    languageText[21] = "ポポポ";
                }
                else
                {
                    languageText[21] = "体験版はここまでです。タイトル画面に戻ります。";
                }
                tip_xKey.GetComponent<SpriteRenderer>().sprite = tipPic[6];
                tip_upKey.GetComponent<SpriteRenderer>().sprite = tipPic[7];
                tip_downKey.GetComponent<SpriteRenderer>().sprite = tipPic[8];
                break;

            default:
                languageText[0] = "Hehe!";
                languageText[1] = "I was worried about you, so I decided to follow you.";
                languageText[2] = "I'll support you well!";
                languageText[3] = "Pop Pop";
                languageText[4] = "Coo!";
                languageText[5] = "There's someone else here!";
                languageText[6] = "That should be my line!";
                languageText[7] = "Are you filming Robinson Crusoe?";
                languageText[8] = "I'm not stranded, you know. I'm delivering mail.";
                languageText[9] = "It's my noble duty as a mail carrier to help people stay connected!";
                languageText[10] = "Luckily, I have the internet at home, so chatting with distant friends is a breeze.";
                languageText[11] = "Are you looking down on my job!?!";
                languageText[12] = "I never said that...";
                languageText[13] = "No need to deny it! Let me show you the strength of the longing that connects distant people!";
                languageText[14] = "Pop Pop";
                languageText[15] = "Coo... the boat's leaking. This isn't good. I can't swim.";
                languageText[16] = "So you swim like a rock, huh!";
                languageText[17] = "I'm not a rock! I'm a pigeon.";
                languageText[18] = "You're a pigeon but can't fly?";
                languageText[19] = "I just haven't learned yet!";
                languageText[20] = "How sneaky! You've got a fish to swim for you.";
                if (!LessonFunction.Instance.trial)
                {
                    languageText[21] = "Pop Pop";
                }
                else
                {
                    languageText[21] = "The demo ends here. Returning to the title.";
                }
                tip_xKey.GetComponent<SpriteRenderer>().sprite = tipPic[9];
                tip_upKey.GetComponent<SpriteRenderer>().sprite = tipPic[10];
                tip_downKey.GetComponent<SpriteRenderer>().sprite = tipPic[11];
                break;
        }
    }
}
