/*
 * Runs the second lesson as a short timeline advanced by gameTime while the shared status is
 * isPlaying. The player is looked up by name in Start. A language-specific tip appears first, then
 * a clear marker, then a fade-out that queues Restart to save progress and return to the title.
 * monsterChapter orders the one-shot steps, and this class has no retry reset.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Lesson2Function : MonoBehaviour {
    /// <summary>
    /// Only chapter[0] is read. With its default of 5, the tip shows at 5 s, the clear marker at 25
    /// s and the ending at 29 s, with Restart 5 s later at 34 s.
    /// </summary>
    public float[] chapter = new float[2] { 5, 30f };
        public float gameTime;
    public int monsterChapter;

    public GameObject PauseBlack;

    GameObject MolaMola;
    public GameObject BlackBG;

    public GameObject gameTip;
    public Sprite[] tipPic = new Sprite[4];
    public GameObject clear;
    private string LessonClear;

    public AudioClip lessonBgm;
    // Use this for initialization
    void Start () {
        Application.runInBackground = false;
        LessonFunction.Instance.OnLesson = true;
        LessonFunction.Instance.LessonNo = 1;
        // Found by name, so the scene must contain an active object named MolaPlayer, or the
        // Animator access below fails on null.
        MolaMola = GameObject.Find("MolaPlayer");
        MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
        MolaMola.GetComponent<Animator>().SetBool("OrangeIdle", true);
        MolaControl.Instance.MolaMaxHp = 3;
        MolaControl.Instance.MolaHp = 0.4f;
        MolaControl.Instance.MolaMp = 0.2f;
        BlackBG.SetActive(true);

        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isPlaying;
        GameFunction.Instance.stage = 0;
        LessonFunction.Instance.GetComponent<AudioSource>().volume = GameFunction.Instance.BGMV;
        // Playback continues undisturbed when the lesson track is already the current clip; only a
        // different clip is swapped in and started at 10 s.
        if (LessonFunction.Instance.GetComponent<AudioSource>().clip != lessonBgm)
        {
            LessonFunction.Instance.GetComponent<AudioSource>().clip = lessonBgm;
            LessonFunction.Instance.GetComponent<AudioSource>().volume = GameFunction.Instance.BGMV;
            LessonFunction.Instance.GetComponent<AudioSource>().Play();
            LessonFunction.Instance.GetComponent<AudioSource>().time = 10;
        }
        LoadLanguageText();
    }
	
	// Update is called once per frame
	void Update () {
        switch (GameFunction.Instance.gameStatus)
        {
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
        // Checked after the pause handling, so no time accrues on the frame Escape is pressed or
        // while paused.
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            gameTime = gameTime + Time.deltaTime;
            playingchapter();
        }

    }
    public void playingchapter()
    {
        // The orange state is reasserted every frame for the first 2 s, then the backdrop fades
        // from 2 to 6 s.
        if (gameTime < 2)
        {
            MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
        }
        if (gameTime >= 2 && gameTime < 6)
        {
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }

        // Each step checks and then bumps monsterChapter, so the tip, the clear marker and the
        // ending run strictly in that order, and the tip is spawned once.
        if (gameTime >= chapter[0] && monsterChapter == 0)
        {
            Instantiate(gameTip, new Vector3(-3, 2.5f, 0), transform.rotation);
            monsterChapter = monsterChapter + 1;
        }

        if (gameTime >= (chapter[0] + 20) && monsterChapter == 1)
        {
            Instantiate(clear, new Vector3(1, 1, 0), transform.rotation);
            monsterChapter = monsterChapter + 1;
        }
        // Still true on every later frame, so fade and volume drop repeat until the title scene
        // loads; Restart is queued once.
        if (gameTime >= (chapter[0] + 24) && monsterChapter == 2)
        {
            GameFunction.Instance.FadeInOut(BlackBG, 0.31f);
            // Volume falls by a fixed share of BGMV per frame, so the fade length depends on frame
            // rate: about 4 s at 60 fps, inside the 5 s before Restart.
            LessonFunction.Instance.GetComponent<AudioSource>().volume = LessonFunction.Instance.GetComponent<AudioSource>().volume - (GameFunction.Instance.BGMV*0.004f);
            if (!IsInvoking("Restart"))
            {
                Invoke("Restart", 5);
            }
        }
    }
    /// <summary>
    /// The saved string is padded to nine characters, one per lesson, so Remove finds LessonNo.
    /// </summary>
    void Restart()
    {
        LessonClear = PlayerPrefs.GetString("LessonClear").PadRight(9, '0');
        LessonClear = LessonClear.Remove(LessonFunction.Instance.LessonNo, 1);
        // Replaces the one character at LessonNo, which is 1 here, so an empty saved string
        // becomes 010000000.
        LessonClear = LessonClear.Insert(LessonFunction.Instance.LessonNo, "1");
        PlayerPrefs.SetString("LessonClear", LessonClear);
        GameFunction.Instance.playerdata.LessonClear[LessonFunction.Instance.LessonNo] = true;
        GameFunction.Instance.SavePlayerData();
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;
        SceneManager.LoadScene("TitleScene");
    }
    void LoadLanguageText()
    {
        // Values 1, 2 and 3 select tipPic[0] to tipPic[2], anything else uses tipPic[3], and
        // clones of gameTip inherit the chosen sprite.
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
