/*
 * Runs the first lesson as a timeline driven by gameTime, which advances only while the shared
 * game status is isPlaying. Start sets up the player, backdrop and music. Each frame, Update
 * handles pausing and calls playingchapter, which uses monsterChapter as a step counter so that
 * each one-shot event fires once. After the last step, Restart records the clear and loads the
 * title scene. OnEnable can call Retry to reset the lesson.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Lesson1Function : MonoBehaviour {
    /// <summary>
    /// Only chapter[0] is read. With its default of 5, stars appear at 5 s, the tip at 10 s,
    /// bullets from 10 to 13 s, the clear marker at 19 s and the ending from 23 s.
    /// </summary>
    public float[] chapter = new float[2] { 5, 30f };
    public float gameTime;
    public int monsterChapter;
    public bool bossFight;

    public GameObject PauseBlack;

    public GameObject MolaMola;
    public GameObject BlackBG;
    public GameObject Dialog;
    public int dialogSchedule = 0 ;

    public GameObject dialogBox;
    public Text textBox;

    public GameObject OrangeCharacter;

    public GameObject gameTip;
    public Sprite[] tipPic = new Sprite[4];

    public GameObject bullet;
    public GameObject clear;
    private string LessonClear;

    // Use this for initialization
    public AudioClip lessonBgm;
    void Start () {
        Application.runInBackground = false;
        LessonFunction.Instance.OnLesson = true;
        LessonFunction.Instance.LessonNo = 0;

        //---Setup Mola
        MolaMola.SetActive(true);
        MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
        MolaMola.GetComponent<Animator>().SetBool("OrangeIdle", true);
        BlackBG.SetActive(true);
        MolaControl.Instance.MolaMaxHp = 3;
        // The lesson starts with low HP, whereas Retry refills it to 3.
        MolaControl.Instance.MolaHp = 0.4f;
        MolaControl.Instance.MolaMp = 0.5f;
        //---Game Status
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isPlaying;
        GameFunction.Instance.stage = 0;
        LessonFunction.Instance.GetComponent<AudioSource>().volume = GameFunction.Instance.BGMV;
        // When the lesson track is already the current clip, it keeps playing from where it is;
        // otherwise it is swapped in and started 10 s into the clip.
        if (LessonFunction.Instance.GetComponent<AudioSource>().clip != lessonBgm)
        {
            LessonFunction.Instance.GetComponent<AudioSource>().clip = lessonBgm;
            LessonFunction.Instance.GetComponent<AudioSource>().volume = GameFunction.Instance.BGMV;
            LessonFunction.Instance.GetComponent<AudioSource>().Play();
            LessonFunction.Instance.GetComponent<AudioSource>().time = 10;
        }
        LoadLanguageText();
    }
    void OnEnable()
    {
        // Re-enabling this component while the player object is inactive resets the whole lesson
        // through Retry.
        if (!MolaMola.activeInHierarchy)
        {
            Retry();
        }

    }
    // Update is called once per frame
    void Update () {
        switch (GameFunction.Instance.gameStatus) {
            case GameFunction.GameStatus.isPlaying:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    GameFunction.Instance.gameStatus = GameFunction.GameStatus.Pause;
                    Time.timeScale = 0f;
                    PauseBlack.SetActive(true);
                    SourceFunction.Instance.enterSound();
                }
                break;
        }
        // Status is read again after the switch, so the frame on which Escape pauses adds no time,
        // and the timeline stays frozen until the status returns to isPlaying.
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            gameTime = gameTime + Time.deltaTime;
            playingchapter();
            if (Input.GetKeyDown(KeyCode.Z) && Dialog.activeInHierarchy)
            {
                // Counts Z presses only while Dialog is active in the hierarchy.
                dialogSchedule = dialogSchedule + 1;
            }
        }

    }
    public void playingchapter()
    {
        // For the first 2 s the orange state is forced every frame; after Retry sets gameTime to
        // -2, this lasts 4 s.
        if (gameTime < 2)
        {
            MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
        }
        if (gameTime >= 2 && gameTime < 6)
        {
            // Called every frame from 2 to 6 s with a negative rate, the opposite sign of the
            // closing fade.
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }
        // Each one-shot event needs the matching monsterChapter value and then increments it, so
        // events fire once and in order, even when one frame passes several thresholds.
        if (gameTime >= chapter[0] && monsterChapter == 0)
        {
            for (int t = 0; t < 50; t++)
            {
                Instantiate(GameFunction.Instance.item_star, new Vector3(Random.Range(6f, 9f), Random.Range(-3.5f, 3.5f), 0), Quaternion.Euler(0, 0, 0));
            }
            monsterChapter = monsterChapter + 1;
        }

        if (gameTime >= (chapter[0] + 5) && monsterChapter == 1)
        {
            Instantiate(gameTip, new Vector3(-3, 2.5f, 0), transform.rotation);
            monsterChapter = monsterChapter + 1;
        }

        if (gameTime >= (chapter[0] + 5) && gameTime <= (chapter[0] + 8))
        {
            // Spawns three bullets every frame in this 3 s window, so the count depends on frame
            // rate: about 540 at 60 fps.
            for (int t = 0; t < 3; t++)
            {
                Instantiate(bullet, new Vector3(Random.Range(7, 7.5f), Random.Range(-4f, 4f), 2.2f), Quaternion.Euler(0, 0, 180));
            }
        }

        if (gameTime >= (chapter[0] + 14) && monsterChapter == 2)
        {
            Instantiate(clear, new Vector3(1, 1, 0), transform.rotation);
            monsterChapter = monsterChapter + 1;
        }
        // This step stays true on every later frame, so fade and volume drop repeat each frame
        // until the scene loads (at 0.004 of BGMV per frame, the volume reaches zero in 250
        // frames); Restart is queued once.
        if (gameTime >= (chapter[0] + 18) && monsterChapter == 3)
        {
            GameFunction.Instance.FadeInOut(BlackBG, 0.31f);
            LessonFunction.Instance.GetComponent<AudioSource>().volume = LessonFunction.Instance.GetComponent<AudioSource>().volume - (GameFunction.Instance.BGMV * 0.004f);
            if (!IsInvoking("Restart"))
            {
                Invoke("Restart", 5);
            }
        }
    }

    /// <summary>
    /// Marks this lesson done in both the PlayerPrefs string and the saved player data, then
    /// returns to the title. The string is padded to nine characters, one per lesson, for Remove.
    /// </summary>
    void Restart()
    {
        LessonClear = PlayerPrefs.GetString("LessonClear").PadRight(9, '0');
        // Remove then Insert swaps exactly the character at LessonNo. For example, an empty saved
        // string becomes 000000000 and then, for lesson 0, 100000000.
        LessonClear = LessonClear.Remove(LessonFunction.Instance.LessonNo,1);
        LessonClear = LessonClear.Insert(LessonFunction.Instance.LessonNo,"1");
        PlayerPrefs.SetString("LessonClear", LessonClear);
        GameFunction.Instance.playerdata.LessonClear[LessonFunction.Instance.LessonNo] = true;
        GameFunction.Instance.SavePlayerData();
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;
        SceneManager.LoadScene("TitleScene");
    }
    void Retry()
    {
        MolaMola.SetActive(true);
        MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
        MolaMola.GetComponent<Animator>().SetBool("OrangeIdle", true);
        monsterChapter = 0;
        // Starting at -2 adds two seconds before the timeline's first events.
        gameTime = -2;
        MolaControl.Instance.MolaMaxHp = 3;
        MolaControl.Instance.MolaHp = 3;
        MolaControl.Instance.MolaMp = 0.5f;
        MolaControl.Instance.superTime = 0;
        MolaMola.transform.position = new Vector3(-5, 0, 0);
        BlackBG.SetActive(true);
        // An opaque white backdrop lets the opening fade at 2–6 s play again.
        BlackBG.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isPlaying;
        GameFunction.Instance.ClearEnemy();
    }
    void LoadLanguageText()
    {
        // Languages 1 to 3 pick tipPic[0] to tipPic[2], and any other value falls back to
        // tipPic[3]. Because the sprite is set on gameTip before it is instantiated, the spawned
        // tip carries the same sprite.
        switch (GameFunction.Instance.curLanInt)
        {
            case (1):
                gameTip.GetComponent<SpriteRenderer>().sprite = tipPic[0];
                break;
            case (2):
                gameTip.GetComponent<SpriteRenderer>().sprite = tipPic[1];
                break;
            case (3):
                gameTip.GetComponent<SpriteRenderer>().sprite = tipPic[2];
                break;
            default:
                gameTip.GetComponent<SpriteRenderer>().sprite = tipPic[3];
                break;
        }
    }
}
