/*
 * Runs the later lessons from one scene. Start copies the shared lesson number and activates the
 * matching enemy object, and Update sends each isPlaying frame to the matching playingchapter
 * method. Each of those methods follows the same pattern, with only the times differing: a
 * one-time orange state, a backdrop fade from 2 to 6 s, a clear marker, and an ending fade that
 * queues Restart. monsterChapter is the step counter shared by all five, and Restart writes the
 * clear flag, then loads the title scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Lesson3Function : MonoBehaviour {
    public float gameTime;
    public int monsterChapter;
    /// <summary>
    /// Start replaces the initializer with the value held on LessonFunction, so the initializer
    /// matters only before Start runs.
    /// </summary>
    private int LessonNo = 4;

    public GameObject PauseBlack;

    /// <summary>
    /// Start indexes this with LessonNo - 2, and each entry is switched on for its lesson.
    /// </summary>
    public GameObject[] enemy = new GameObject[4];

    GameObject MolaMola;
    public GameObject BlackBG;

    public GameObject clear;
    private string LessonClear;
    // Use this for initialization
    public AudioClip lessonBgm;
    void Start () {
        Application.runInBackground = false;
        LessonFunction.Instance.OnLesson = true;
        // Copied once. The enemy choice and the Update dispatch both use this copy, while Restart
        // reads LessonFunction directly.
        LessonNo = LessonFunction.Instance.LessonNo;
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
        if (LessonFunction.Instance.GetComponent<AudioSource>().clip != lessonBgm)
        {
            LessonFunction.Instance.GetComponent<AudioSource>().clip = lessonBgm;
            LessonFunction.Instance.GetComponent<AudioSource>().volume = GameFunction.Instance.BGMV;
            LessonFunction.Instance.GetComponent<AudioSource>().Play();
            LessonFunction.Instance.GetComponent<AudioSource>().time = 10;
        }
        // Lesson numbers 2 to 6 map to enemy[0] onward, with index = LessonNo - 2; any other
        // number activates no enemy.
        switch (LessonNo)
        {
            case (2):
                enemy[0].SetActive(true);
                break;
            case (3):
                enemy[1].SetActive(true);
                break;
            case (4):
                enemy[2].SetActive(true);
                break;
            case (5):
                enemy[3].SetActive(true);
                break;
            case (6):
                enemy[4].SetActive(true);
                break;
        }
    }
	
	// Update is called once per frame
	void Update () {
        // Escape pauses only from isPlaying, and timeScale 0 stops deltaTime-driven motion while
        // PauseBlack is shown.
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
        // A LessonNo outside 2 to 6 still advances gameTime but runs no timeline, so the lesson
        // never ends on its own.
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            gameTime = gameTime + Time.deltaTime;
            switch (LessonNo)
            {
                case (2):
                    playingchapter2();
                    break;
                case (3):
                    playingchapter3();
                    break;
                case (4):
                    playingchapter4();
                    break;
                case (5):
                    playingchapter5();
                    break;
                case (6):
                    playingchapter6();
                    break;
            }
        }
    }
    public void playingchapter2()
    {   
        // monsterChapter starts at 0, so the orange state is set on the first playing frame only,
        // and the step counter moves to 1.
        if (monsterChapter == 0)
        {
            MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
            monsterChapter = monsterChapter + 1;
        }
        // A per-frame fade from 2 to 6 s, with a rate whose sign is opposite to the ending fade.
        if (gameTime >= 2 && gameTime < 6)
        {
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }
        // The clear marker shows at 27 s, the ending begins 3 s later, and Restart fires 5 s after
        // that, at 35 s.
        if (gameTime >= 27 && monsterChapter == 1)
        {
            Instantiate(clear, new Vector3(1, 1, 0), transform.rotation);
            monsterChapter = monsterChapter + 1;
        }
        // Stays true each frame after 30 s, so fade and volume drop repeat until the scene
        // changes; Restart is queued once.
        if (gameTime >= 30 && monsterChapter == 2)
        {
            GameFunction.Instance.FadeInOut(BlackBG, 0.31f);
            // The volume steps down per frame, so BGMV reaches zero after 250 frames, about 4 s at
            // 60 fps.
            LessonFunction.Instance.GetComponent<AudioSource>().volume = LessonFunction.Instance.GetComponent<AudioSource>().volume - (GameFunction.Instance.BGMV * 0.004f);
            if (!IsInvoking("Restart"))
            {
                Invoke("Restart", 5);
            }
        }
    }
    public void playingchapter3()
    {
        if (monsterChapter == 0)
        {
            MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
            monsterChapter = monsterChapter + 1;
        }
        if (gameTime >= 2 && gameTime < 6)
        {
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }
        // Lesson 3 timing: clear at 35 s, ending at 38 s, title scene at 43 s.
        if (gameTime >= 35 && monsterChapter == 1)
        {
            Instantiate(clear, new Vector3(1, 1, 0), transform.rotation);
            monsterChapter = monsterChapter + 1;
        }
        // Like the other endings, this runs every frame once reached, and IsInvoking keeps Restart
        // from being queued more than once.
        if (gameTime >= 38 && monsterChapter == 2)
        {
            GameFunction.Instance.FadeInOut(BlackBG, 0.31f);
            LessonFunction.Instance.GetComponent<AudioSource>().volume = LessonFunction.Instance.GetComponent<AudioSource>().volume - (GameFunction.Instance.BGMV * 0.004f);
            if (!IsInvoking("Restart"))
            {
                Invoke("Restart", 5);
            }
        }
    }
    public void playingchapter4()
    {
        if (monsterChapter == 0)
        {
            MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
            monsterChapter = monsterChapter + 1;
        }
        if (gameTime >= 2 && gameTime < 6)
        {
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }
        // Lesson 4 timing: clear at 24 s, ending at 27 s, title at 32 s.
        if (gameTime >= 24 && monsterChapter == 1)
        {
            Instantiate(clear, new Vector3(1, 1, 0), transform.rotation);
            monsterChapter = monsterChapter + 1;
        }
        if (gameTime >= 27 && monsterChapter == 2)
        {
            GameFunction.Instance.FadeInOut(BlackBG, 0.31f);
            LessonFunction.Instance.GetComponent<AudioSource>().volume = LessonFunction.Instance.GetComponent<AudioSource>().volume - (GameFunction.Instance.BGMV * 0.004f);
            if (!IsInvoking("Restart"))
            {
                Invoke("Restart", 5);
            }
        }
    }
    public void playingchapter5()
    {
        if (monsterChapter == 0)
        {
            MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
            monsterChapter = monsterChapter + 1;
        }
        if (gameTime >= 2 && gameTime < 6)
        {
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }
        // Lesson 5 is the longest: clear at 53 s, ending at 56 s, title at 61 s.
        if (gameTime >= 53 && monsterChapter == 1)
        {
            Instantiate(clear, new Vector3(1, 1, 0), transform.rotation);
            monsterChapter = monsterChapter + 1;
        }
        if (gameTime >= 56 && monsterChapter == 2)
        {
            GameFunction.Instance.FadeInOut(BlackBG, 0.31f);
            LessonFunction.Instance.GetComponent<AudioSource>().volume = LessonFunction.Instance.GetComponent<AudioSource>().volume - (GameFunction.Instance.BGMV * 0.004f);
            if (!IsInvoking("Restart"))
            {
                Invoke("Restart", 5);
            }
        }
    }
    public void playingchapter6()
    {
        if (monsterChapter == 0)
        {
            MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
            monsterChapter = monsterChapter + 1;
        }
        if (gameTime >= 2 && gameTime < 6)
        {
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }
        // Lesson 6 timing: clear at 26 s, ending at 29 s, title at 34 s.
        if (gameTime >= 26 && monsterChapter == 1)
        {
            Instantiate(clear, new Vector3(1, 1, 0), transform.rotation);
            monsterChapter = monsterChapter + 1;
        }
        if (gameTime >= 29 && monsterChapter == 2)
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
    /// Writes the clear flag at the shared LessonNo index into both PlayerPrefs and player data;
    /// the saved string is padded to nine characters, one per lesson.
    /// </summary>
    void Restart()
    {
        // For LessonNo 4, a saved 111 becomes 111000000 after padding and then 111010000, marking
        // only the fifth character.
        LessonClear = PlayerPrefs.GetString("LessonClear").PadRight(9, '0');
        LessonClear = LessonClear.Remove(LessonFunction.Instance.LessonNo, 1);
        LessonClear = LessonClear.Insert(LessonFunction.Instance.LessonNo, "1");
        PlayerPrefs.SetString("LessonClear", LessonClear);
        GameFunction.Instance.playerdata.LessonClear[LessonFunction.Instance.LessonNo] = true;
        GameFunction.Instance.SavePlayerData();
        // Setting isTitle first stops every isPlaying check in this class, so no further timeline
        // step or pause runs in the frames before the load completes.
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;
        SceneManager.LoadScene("TitleScene");
    }
}
