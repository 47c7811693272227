/*
 * Drives the lesson scene's timeline. Start sets the player's stats, shows the backdrop, marks the
 * game as playing, and switches the persistent lesson music, with a 3 s delay, if another clip is
 * loaded. Each playing frame advances gameTime and runs playingchapter. There, monsterChapter
 * steps from 0 to 4: reset the player, show the boss, start the fight, show the clear object once
 * the boss is gone, then fade out and queue Restart. Restart records the clear and loads the title
 * scene. Escape pauses by stopping time scale, and Retry rewinds to chapter 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Lesson6Function : MonoBehaviour 
{
    /// <summary>
    /// Assigned in Start, not Awake.
    /// </summary>
    public static Lesson6Function Instance;
    public float gameTime;

    int LessonNo = 7;
    /// <summary>
    /// chapter[0] is the gameTime, in seconds, when the boss appears; later steps are offsets from
    /// it.
    /// </summary>
    public float[] chapter = {5,30};
    /// <summary>
    /// Stage counter read by playingchapter; each step fires once and moves it on.
    /// </summary>
    public int monsterChapter;
    public bool bossFight;

    public GameObject PauseBlack;
    public GameObject MolaMola;
    public GameObject BlackBG;

    public GameObject boss;
    public GameObject clear;

    string LessonClear;

    public AudioClip lessonBgm;

    // Use this for initialization
    void Start () 
    {
        Application.runInBackground = false;
        LessonFunction.Instance.OnLesson = true;

        LessonNo = LessonFunction.Instance.LessonNo;
        LessonFunction.Instance.bossFighting = false;
        Instance = this;

        MolaMola.SetActive(true);
        MolaControl.Instance.MolaMaxHp = 3;
        MolaControl.Instance.MolaHp = 0.1f;
        MolaControl.Instance.MolaMp = 0.5f;
        BlackBG.SetActive(true);

        GameFunction.Instance.gameStatus =GameFunction.GameStatus.isPlaying;

        GameFunction.Instance.stage = 0;

        GetComponent<AudioSource>().volume = GameFunction.Instance.BGMV;

        // The clip is only replaced when it differs, so music already playing carries on.
        if ((LessonFunction.Instance.GetComponent<AudioSource>().clip == lessonBgm) == false) {
            LessonFunction.Instance.GetComponent<AudioSource>().clip = lessonBgm;
                LessonFunction.Instance.GetComponent<AudioSource>().volume = GameFunction.Instance.BGMV;

                LessonFunction.Instance.GetComponent<AudioSource>().PlayDelayed(3);
        }
    }
	
    // Update is called once per frame
    void Update () 
    {
        switch (GameFunction.Instance.gameStatus) {
            case GameFunction.GameStatus.isPlaying:
                if(Input.GetKeyDown(KeyCode.Escape)) {
                    GameFunction.Instance.gameStatus = GameFunction.GameStatus.Pause;
                    Time.timeScale = 0;
                    PauseBlack.SetActive(true);
                    SourceFunction.Instance.enterSound();
                }
            break;
        }

        if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {
            gameTime += Time.deltaTime;

            playingchapter();
        }
    }

    public void playingchapter() {
        // Runs on the first frame and again after Retry sets the counter back to 0.
        if (monsterChapter == 0) {
            MolaControl.Instance.ToState(MolaControl.Instance.molaNormalState);
            MolaControl.Instance.MolaMaxHp = 3;
            MolaControl.Instance.MolaHp = 0.4f;
            MolaControl.Instance.MolaMp = 0.3f;
            monsterChapter =1;
        }
        // Between 2 and 6 s of gameTime the backdrop fades each frame at −0.31; chapter 4 uses
        // +0.31.
        if (gameTime >= 2 && gameTime < 6) {
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }

        if (gameTime >= chapter[0] && monsterChapter == 1) {
            boss.SetActive(true);
            monsterChapter = 2;
        }
        // The fight flag turns on 4 s after the boss appears, giving its entrance time before
        // Lesson6BossFunction starts a pattern.
        if (gameTime >= chapter[0] + 4 && monsterChapter == 2) {
            LessonFunction.Instance.bossFighting = true;
            monsterChapter =3;
        }
        // A destroyed Unity object compares equal to null. Jumping gameTime to chapter[0] + 90 (95
        // with the default 5) puts the final step, at 98, 3 s later.
        if (gameTime >= chapter[0] + 4 && boss == null && monsterChapter == 3) {
            Instantiate(clear,new Vector3(1,1,0),transform.rotation);
            gameTime = chapter[0] + 90;
            monsterChapter = 4;
        }
        if (gameTime >= chapter[0] + 93 && boss == null && monsterChapter == 4) {
            GameFunction.Instance.FadeInOut(BlackBG,0.31f);
            // Each frame removes 0.4% of BGMV, so at 60 fps the music reaches silence in about 4.2
            // s.
            LessonFunction.Instance.GetComponent<AudioSource>().volume -= GameFunction.Instance.BGMV * 0.004f;
            // The fade and the volume drop repeat every frame of chapter 4; Restart is queued once.
            if (!IsInvoking("Restart")) {
                Invoke("Restart",5);
            }
        }
    }

    void Restart() {
        // If "10" is stored, padding gives "100000000", and LessonNo 7 turns it into "100000010".
        LessonClear = PlayerPrefs.GetString("LessonClear").PadRight(9, '0');
        // The lesson's character in the string is replaced with "1". The stored string is padded
        // to nine characters, one per lesson.
        LessonClear = LessonClear.Remove(LessonFunction.Instance.LessonNo,1);
        LessonClear = LessonClear.Insert(LessonFunction.Instance.LessonNo,"1");
        PlayerPrefs.SetString("LessonClear",LessonClear);

        // The clear is stored both in PlayerPrefs and in the saved player data.
        GameFunction.Instance.playerdata.LessonClear[LessonFunction.Instance.LessonNo] = true;
        GameFunction.Instance.SavePlayerData();

        // LessonMax only rises.
        if (PlayerPrefs.GetInt("LessonMax") < 7)
            PlayerPrefs.SetInt("LessonMax",7);

        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;
        SceneManager.LoadScene("TitleScene"); 
    }

    public void Retry() {
        Invoke("clearEnemy",0.01f);
        MolaMola.SetActive(true);
        monsterChapter = 0;

        // Starting at −2 delays the backdrop fade window by 2 s compared with a fresh start.
        gameTime = -2;
        MolaControl.Instance.MolaMaxHp = 3;
        MolaControl.Instance.MolaHp = 0.4f;
        MolaControl.Instance.MolaMp = 0.5f;
        MolaControl.Instance.superTime = 1;
        MolaMola.transform.position = new Vector3(-5,0,0);

        BlackBG.SetActive(true);
        BlackBG.GetComponent<SpriteRenderer>().color = new Vector4(1,1,1,1);
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isPlaying;

        LessonFunction.Instance.bossFighting = false;
        boss.SetActive(false);
        // The boss goes back to its entry position, inactive, until chapter 1 shows it again.
        boss.transform.position = new Vector3(8.4f,2.4f,0);
    }

    void clearEnemy() {
        GameFunction.Instance.ClearEnemy();
    }
}
