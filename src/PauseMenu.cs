/*
 * Runs the pause and game-over menu overlaid on the stage. Each frame, Update picks one of three
 * modes from whether the player object is active and from the willReStart flag. While the player
 * is active it is a plain pause menu. Once the player object goes inactive, it schedules
 * RetryItem, which freezes time and turns the first entry into Retry, handled by RetryChose.
 * Confirming Yes on return-to-title sets willReStart, which fades this sprite to opaque and then
 * calls Restart. Every mode navigates through chose, which wraps currentOption over whichever list
 * is showing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour {

    public GameObject MolaPlayer;
    public Text heartString;
    public Text starString;

    /// <summary>
    /// Index 0 is Continue (Retry after game over) and index 1 is return to title, as set from
    /// langText.
    /// </summary>
    public Text[] PauseItems = new Text[2];
    /// <summary>
    /// Index 0 is Yes and confirms; index 1 is No.
    /// </summary>
    public Text[] YesOrNo = new Text[2];
    /// <summary>
    /// LoadLanguageText sets only indices 0 to 5: heading, continue, return to title, yes, no,
    /// retry.
    /// </summary>
    private string[] langText = new string[10];

    /// <summary>
    /// Alpha of this object's SpriteRenderer overlay; while willReStart is set, it is also the fade
    /// progress toward Restart.
    /// </summary>
    public float colora;

    public Canvas PauseCanvas;
    public Canvas YesNoCanvas;

    public int currentOption;
    /// <summary>
    /// Its AudioSource carries the stage music, which is faded on game over and unpaused by
    /// NoPause.
    /// </summary>
    public GameObject stage;

    /// <summary>
    /// Set by confirming Yes; it makes Update fade to opaque and then leave for the title scene.
    /// </summary>
    public bool willReStart;
    public Text pauseString;
    /// <summary>
    /// Makes sure RetryItem is scheduled once per game over; both retry choices reset it so a later
    /// game over schedules it again.
    /// </summary>
    private bool retry;
    public GameObject BlackBG;

    void Start()
    {
        currentOption = 0;

        // A visible player means the menu opened as a pause, so the overlay starts half
        // transparent; otherwise it starts invisible.
        if (MolaPlayer.activeInHierarchy)
            colora = 0.5f;
        else
            colora = 0;

        gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, colora);

        BlackBG = GameObject.Find("BlackBG");


        // Falls back to a scene object found by name when none is set in the inspector.
        if (stage == null)
        {
            stage = GameObject.Find("LessonFunction");
        }

        LoadLanguageText();

        pauseString.text= langText[0];
        PauseItems[0].text = langText[1];
        PauseItems[1].text = langText[2];
        YesOrNo[0].text = langText[3];
        YesOrNo[1].text = langText[4];

    }

    // Update is called once per frame
    void Update()
    {

        if (MolaPlayer.activeInHierarchy == false || willReStart == true)
        {
            // Game over: the player object is gone and no return to title is underway.
            if (MolaPlayer.activeInHierarchy == false && willReStart == false)
            {

                if (LessonFunction.Instance.OnLesson == false)
                {
                    // The heading is emptied in every case here; only outside lessons on stages
                    // other than 1 is its font size also set to 15.
                    if (GameFunction.Instance.stage != 1)
                    {
                        pauseString.text = "";
                        pauseString.fontSize = 15;
                    }
                    else
                    {
                        pauseString.text = "";
                    }

                    // The drop is per frame, not per second: with BGMV 1, a volume of 1 reaches 0
                    // after 250 frames.
                    stage.GetComponent<AudioSource>().volume -= GameFunction.Instance.BGMV * 0.004f;
                }
                else
                {
                    pauseString.text = "";

                }

                // First game-over frame: schedules the retry menu two seconds of game time later
                // and hides the pause entries until then.
                if (retry == false)
                {
                    retry = true;
                    Invoke("RetryItem", 2.0f);

                    PauseCanvas.gameObject.SetActive(false);
                }
                else
                {

                    // PauseCanvas being active here means RetryItem has run and the retry menu is
                    // up.
                    if (PauseCanvas.gameObject.activeInHierarchy)
                    {
                        RetryChose();
                    }
                    else
                        gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 0);
                }


            }
            else
            {
                // Return to title: the overlay fades up 0.003 per frame and the music fades down.
                // From 0.5 opacity this takes about 167 frames before Restart loads the title
                // scene.
                PauseCanvas.gameObject.SetActive(false);
                colora = colora < 1 ? colora += 0.003f : 1.0f;
                stage.GetComponent<AudioSource>().volume -= GameFunction.Instance.BGMV * 0.004f;

                if (colora >= 1)
                {
                    Restart();
                }

                gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, colora);
            }

        }
        else
        {
            // Restores the Continue label, which RetryItem may have replaced with Retry.
            PauseItems[0].text = langText[1];
            PauseCanvas.gameObject.SetActive(true);
            heartString.text = "♡ " + MolaControl.Instance.heartAmount;
            starString.text = "☆ " + MolaControl.Instance.starAmount;

            gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 0.5f);

            // With the cheating flag on, J resumes and loads the next stage scene; stage 6 or any
            // other value does nothing.
            if (Input.GetKeyDown(KeyCode.J))
            {
                if (GameFunction.Instance.cheating)
                {
                    if (GameFunction.Instance.stage == 1)
                    {
                        NoPause();
                        SceneManager.LoadScene("Stage2");
                    }
                    else if (GameFunction.Instance.stage == 2)
                    {
                        NoPause();
                        SceneManager.LoadScene("Stage3");
                    }
                    else if (GameFunction.Instance.stage == 3)
                    {
                        NoPause();
                        SceneManager.LoadScene("Stage4");
                    }
                    else if (GameFunction.Instance.stage == 4)
                    {
                        NoPause();
                        SceneManager.LoadScene("Stage5");
                    }
                    else if (GameFunction.Instance.stage == 5)
                    {
                        NoPause();
                        SceneManager.LoadScene("Stage6");
                    }
                }

            }

            // Escape resumes at once; it closes both canvases first so that chose highlights the
            // first main entry.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                currentOption = 0;
                PauseCanvas.gameObject.SetActive(false);
                YesNoCanvas.gameObject.SetActive(false);
                chose(currentOption);
                NoPause();
            }


            // W and S move only in the main list and A and D only in the Yes/No row, while the
            // arrow keys work in both. All of them change the same currentOption, which chose
            // wraps.
            if (Input.GetKeyDown(KeyCode.UpArrow) ||
                    (Input.GetKeyDown(KeyCode.W) && !(YesNoCanvas.isActiveAndEnabled)))
            {
                currentOption--;
                chose(currentOption);
                SourceFunction.Instance.choiceSound();
            }
            if (Input.GetKeyDown(KeyCode.DownArrow) ||
                    (Input.GetKeyDown(KeyCode.S) && !(YesNoCanvas.isActiveAndEnabled)))
            {
                currentOption++;
                chose(currentOption);
                SourceFunction.Instance.choiceSound();
            }


            //Horizental
            if (Input.GetKeyDown(KeyCode.RightArrow) ||
                    (Input.GetKeyDown(KeyCode.D) && (YesNoCanvas.isActiveAndEnabled)))
            {
                currentOption++;
                chose(currentOption);
                SourceFunction.Instance.choiceSound();
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow) ||
                    (Input.GetKeyDown(KeyCode.A) && (YesNoCanvas.isActiveAndEnabled)))
            {
                currentOption--;
                chose(currentOption);
                SourceFunction.Instance.choiceSound();
            }




            if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Mouse0))
            {

                // In the Yes/No row, option 0 starts the fade to the title at normal time scale.
                // Option 1 closes the row and leaves currentOption at 1, the return-to-title
                // entry.
                if (YesNoCanvas.isActiveAndEnabled)
                {
                    switch (currentOption)
                    {

                        case 0:
                            SourceFunction.Instance.enterSound();
                            GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;
                            Time.timeScale = 1;
                            willReStart = true;

                            break;
                        case 1:
                            SourceFunction.Instance.enterSound();
                            currentOption = 1;
                            chose(currentOption);
                            YesNoCanvas.gameObject.SetActive(false);

                            break;
                    }

                }
                else
                {
                    switch (currentOption)
                    {
                        // In the main list, 0 resumes and 1 opens the Yes/No row with No selected.
                        case 0:
                            NoPause();
                            break;
                        case 1:
                            SourceFunction.Instance.enterSound();
                            // The row is activated before chose so that chose takes its Yes/No
                            // branch.
                            YesNoCanvas.gameObject.SetActive(true);
                            currentOption = 1;
                            chose(currentOption);

                            break;
                    }

                }

            }

        }

    }

    /// <summary>
    /// Copies hearts and stars into PlayerPrefs and the shared player data and saves them. It then
    /// sets the title status and clears the boss-fight flag before loading TitleScene.
    /// </summary>
    void Restart()
    {

        PlayerPrefs.SetInt("HeartAmount", MolaControl.Instance.heartAmount);
        PlayerPrefs.SetInt("StarAmount", MolaControl.Instance.starAmount);

        GameFunction.Instance.playerdata.HeartAmount = MolaControl.Instance.heartAmount;
        GameFunction.Instance.playerdata.StarAmount = MolaControl.Instance.starAmount;
        GameFunction.Instance.SavePlayerData();
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;
        LessonFunction.Instance.stageBossFight = false;


        SceneManager.LoadScene("TitleScene");

    }

    /// <summary>
    /// Dims every entry of the showing list to 0.3 alpha and wraps target; with two entries, -1
    /// becomes 1 and 2 becomes 0. It then lights that entry fully and stores it back in
    /// currentOption.
    /// </summary>
    void chose(int target)
    {
        if (!YesNoCanvas.isActiveAndEnabled)
        {
            for (int i = 0; i < PauseItems.Length; i++)
            {
                PauseItems[i].color = new Vector4(1, 1, 1, 0.3f);
            }
            if (target >= PauseItems.Length)
            {
                target = 0;
            }
            if (target < 0)
            {
                target = PauseItems.Length - 1;
            }
            PauseItems[target].color = new Vector4(1, 1, 1, 1);
            currentOption = target;
        }
        else if(YesNoCanvas.isActiveAndEnabled)
        {
            for (int i = 0; i < YesOrNo.Length; i++)
            {
                YesOrNo[i].color = new Vector4(1, 1, 1, 0.3f);
            }
            if (target >= YesOrNo.Length)
            {
                target = 0;
            }
            if (target < 0)
            {
                target = YesOrNo.Length - 1;
            }
            YesOrNo[target].color = new Vector4(1, 1, 1, 1);
            currentOption = target;
        }
    }

    /// <summary>
    /// Resumes play with the time scale set to the game's speed setting, not 1. Disabling this
    /// object stops its Update, but the rest of this method still runs.
    /// </summary>
    public void NoPause()
    {
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isPlaying;
        Time.timeScale = GameFunction.Instance.gameSpeed;
        gameObject.SetActive(false);
        SourceFunction.Instance.enterSound();

        stage.GetComponent<AudioSource>().UnPause();

    }

    /// <summary>
    /// Runs two seconds after game over. It saves hearts and stars, relabels the first entry Retry,
    /// and freezes time. Showing PauseCanvas then switches Update over to RetryChose.
    /// </summary>
    public void RetryItem()
    {
        heartString.text = "♡ " + MolaControl.Instance.heartAmount;
        starString.text = "☆ " + MolaControl.Instance.starAmount;

        GameFunction.Instance.playerdata.HeartAmount = MolaControl.Instance.heartAmount;
        GameFunction.Instance.playerdata.StarAmount = MolaControl.Instance.starAmount;

        GameFunction.Instance.SavePlayerData();

        PauseItems[0].text = langText[5];
        Time.timeScale = 0;
        gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 0.6f);
        PauseCanvas.gameObject.SetActive(true);


    }
    /// <summary>
    /// Uses the same navigation and Yes/No handling as the pause branch of Update; only option 0
    /// differs, choosing a retry instead of resuming.
    /// </summary>
    public void RetryChose()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow) ||
                    (Input.GetKeyDown(KeyCode.W) && !(YesNoCanvas.isActiveAndEnabled)))
        {
            currentOption--;
            chose(currentOption);
            SourceFunction.Instance.choiceSound();
        }
        if (Input.GetKeyDown(KeyCode.DownArrow) ||
                (Input.GetKeyDown(KeyCode.S) && !(YesNoCanvas.isActiveAndEnabled)))
        {
            currentOption++;
            chose(currentOption);
            SourceFunction.Instance.choiceSound();
        }


        //Horizental
        if (Input.GetKeyDown(KeyCode.RightArrow) ||
                (Input.GetKeyDown(KeyCode.D) && (YesNoCanvas.isActiveAndEnabled)))
        {
            currentOption++;
            chose(currentOption);
            SourceFunction.Instance.choiceSound();
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow) ||
                (Input.GetKeyDown(KeyCode.A) && (YesNoCanvas.isActiveAndEnabled)))
        {
            currentOption--;
            chose(currentOption);
            SourceFunction.Instance.choiceSound();
        }





        if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Mouse0))
        {

            if (YesNoCanvas.isActiveAndEnabled)
            {
                switch (currentOption)
                {

                    case 0:
                        SourceFunction.Instance.enterSound();
                        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;
                        Time.timeScale = 1;
                        willReStart = true;

                        break;
                    case 1:
                        SourceFunction.Instance.enterSound();
                        currentOption = 1;
                        chose(currentOption);
                        YesNoCanvas.gameObject.SetActive(false);

                        break;
                }

            }
            else
            {
                switch (currentOption)
                {
                    case 0:
                        // In a lesson, the lesson restarts in place behind an opaque black
                        // background. Time resumes, retry and willReStart are reset so a later
                        // game over is handled again, and the menu hides itself.
                        if(LessonFunction.Instance.OnLesson == true)
                        {


                            BlackBG.SetActive(true);
                            BlackBG.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
                            Time.timeScale = 1;
                            retry = false;
                            LessonFunction.Instance.Retry();
                            willReStart = false;
                            PauseCanvas.gameObject.SetActive(false);
                            gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 0);
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            RetryStage();
                        }
                        break;
                    case 1:
                        SourceFunction.Instance.enterSound();
                        YesNoCanvas.gameObject.SetActive(true);
                        currentOption = 1;
                        chose(currentOption);

                        break;
                }

            }

        }

    }

    /// <summary>
    /// Saves hearts and stars, shows the black background, resets menu state and reloads the
    /// current stage's scene; a stage outside 1 to 6 loads nothing.
    /// </summary>
    void RetryStage()
    {
        GameFunction.Instance.playerdata.HeartAmount = MolaControl.Instance.heartAmount;
        GameFunction.Instance.playerdata.StarAmount = MolaControl.Instance.starAmount;
        GameFunction.Instance.SavePlayerData();

        BlackBG.SetActive(true);
        BlackBG.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
        Time.timeScale = 1;
        retry = false;
        willReStart = false;
        PauseCanvas.gameObject.SetActive(false);
        gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 0);
        gameObject.SetActive(false);
        switch (GameFunction.Instance.stage)
        {
            case 1:
                SceneManager.LoadScene("Stage1");
                break;
            case 2:
                SceneManager.LoadScene("Stage2");
                break;
            case 3:
                SceneManager.LoadScene("Stage3");
                break;
            case 4:
                SceneManager.LoadScene("Stage4");
                break;
            case 5:
                SceneManager.LoadScene("Stage5");
                break;
            case 6:
                SceneManager.LoadScene("Stage6");
                break;
        }

    }


    /// <summary>
    /// curLanInt 1, 2 and 3 select the three translated sets; any other value gives English.
    /// </summary>
    private void LoadLanguageText()
    {
        switch (GameFunction.Instance.curLanInt)
        {
            case 1:
                langText[0] = "暫停";
                langText[1] = "繼續";
                langText[2] = "返回標題畫面";
                langText[3] = "是";
                langText[4] = "否";
                langText[5] = "重試";
                break;

            case 2:
                langText[0] = "暂停";
                langText[1] = "继续";
                langText[2] = "返回标题画面";
                langText[3] = "是";
                langText[4] = "否";
                langText[5] = "重试";
                break;

            case 3:
                langText[0] = "一時停止";
                langText[1] = "続ける";
                langText[2] = "タイトル画面に戻る";
                langText[3] = "はい";
                langText[4] = "いいえ";
                langText[5] = "リトライ";

                break;
            default:
                langText[0] = "Pause";
                langText[1] = "Continue";
                langText[2] = "Return to title";
                langText[3] = "Yes";
                langText[4] = "No";
                langText[5] = "Retry";
                break;
        }
    }


} 
