/*
 * Runs the ending credits on a timeline kept by endingTimer: a black overlay fades out, music
 * starts, the credits text scrolls up and scripted animation objects switch on at set times.
 * Holding a skip key fills a gauge. A full gauge, or reaching 80 seconds, fades to black, lowers
 * the volume and loads TitleScene five seconds later through Restart. The restart flag makes that
 * trigger fire once and stops both the opening fade and the music replay once set. Update never
 * checks gameStatus.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Ending : MonoBehaviour
{
    public float endingTimer;
    AudioSource myAudioSource;
    int musicAmount;
    
    public Image[] skipBtn = new Image[2];
    Image blackBG;
    bool restart;
    public GameObject endAniGirl;
    public GameObject endAniShark;
    public GameObject[] endAniBG = new GameObject[2];
    public GameObject endAniFlymola;
    public GameObject endAniSeagulls;
    public Text endtext;
    public float moveSpeed;

    float skipPressTimer;
    float skipDisplayTime;

    void Start()
    {
        Application.runInBackground = true;
        myAudioSource = GetComponent<AudioSource>();
        
        blackBG = GetComponent<Image>();
        blackBG.color = new Vector4(0, 0, 0, 1);
        skipBtn[1].fillAmount = 0;
        skipBtn[0].color = new Vector4(1, 1, 1, 0);
        skipBtn[1].color = new Vector4(1, 1, 1, 0);

        GetComponent<AudioSource>().volume = GameFunction.Instance.BGMV;

        GameFunction.Instance.LoadPlayerData();
        // musicAmount still holds its default 0 when Start runs, so this always writes 14 into the
        // player data and saves it.
        if (musicAmount < 14)
        {
            musicAmount = 14;
            GameFunction.Instance.playerdata.MusicAmount = musicAmount;
            GameFunction.Instance.SavePlayerData();
        }

        LoadLanguageText();
    }

    void Update()
    {
        endingTimer += Time.deltaTime;

        // Scrolls at moveSpeed units per second until the anchored y passes 375, where the text
        // stops.
        if (endtext.GetComponent<RectTransform>().anchoredPosition.y <= 375)
        {
            float y = endtext.GetComponent<RectTransform>().anchoredPosition.y;
            y += moveSpeed * Time.deltaTime;
            endtext.GetComponent<RectTransform>().anchoredPosition = new Vector3(endtext.GetComponent<RectTransform>().anchoredPosition.x, y, endtext.transform.position.z);
        }

        // The gauge only becomes fully opaque after a key press in controler.
        if (skipBtn[1].color.a >= 1)
        {
            skipDisplayTime += Time.deltaTime;
            // After 2.5 seconds without a press the gauge drains at 0.1 per second, so a half-full
            // gauge hides after 5 more seconds; any press resets skipDisplayTime and halts the
            // drain.
            if (skipDisplayTime >= 2.5f)
            {
                if (skipBtn[1].fillAmount < 1)
                {
                    skipBtn[1].fillAmount -= 0.1f * Time.deltaTime;
                    if (skipBtn[1].fillAmount <= 0)
                    {
                        skipBtn[0].color = new Vector4(1, 1, 1, 0);
                        skipBtn[1].color = new Vector4(1, 1, 1, 0);
                        skipDisplayTime = 0;
                    }
                }
            }

            if (skipBtn[1].fillAmount >= 1)
            {
                // At 0.25 per second the overlay goes from clear to black in 4 seconds, inside the
                // 5 second Restart delay. The volume drops by a fixed share of BGMV each frame,
                // not each second.
                float a = blackBG.color.a;
                a = Mathf.Clamp(a + 0.25f * Time.deltaTime, 0f, 1f);
                blackBG.color = new Vector4(0, 0, 0, a);
                GetComponent<AudioSource>().volume -= GameFunction.Instance.BGMV * 0.004f;
                if (restart == false)
                {
                    restart = true;
                    Invoke("Restart", 5);
                }
            }
        }

        // Skip input is ignored for the first 4 seconds while the overlay is fading out.
        if (endingTimer > 4f)
        {
            controler();
        }

        // Starting opaque, the overlay clears at 0.25 per second and is fully clear by 8 seconds.
        if (endingTimer > 4 && endingTimer < 10 && restart == false)
        {
            float a = blackBG.color.a;
            a = Mathf.Clamp(a - 0.25f * Time.deltaTime, 0f, 1f);
            blackBG.color = new Vector4(0, 0, 0, a);
        }

        // This also replays the music whenever it ends, until a restart begins.
        if (endingTimer > 4f && (!myAudioSource.isPlaying) && !restart)
        {
            Debug.Log(myAudioSource.isPlaying);
            myAudioSource.Play();
        }
        
        if (endingTimer > 34f && endAniShark)
        {
            endAniShark.SetActive(true);
        }
        if (endingTimer > 40f && endAniGirl)
        {
            endAniGirl.GetComponent<Animator>().SetBool("sharkBite", true);
        }

        // These are set active on every frame of the window and are not turned off after 70
        // seconds.
        if (endingTimer > 50f && endingTimer < 70f)
        {
            endAniBG[1].SetActive(true);
            endAniSeagulls.SetActive(true);
        }

        if (endingTimer > 70f && endAniFlymola)
        {
            endAniFlymola.SetActive(true);
        }
        // Follows the same fade and restart path as a full skip gauge, but only runs if
        // endAniFlymola is assigned.
        if (endingTimer > 80f && endAniFlymola)
        {
            float a = blackBG.color.a;
            a = Mathf.Clamp(a + 0.25f * Time.deltaTime, 0f, 1f);
            blackBG.color = new Vector4(blackBG.color.r, blackBG.color.g, blackBG.color.b, a);
            GetComponent<AudioSource>().volume -= GameFunction.Instance.BGMV * 0.004f;
            if (restart == false)
            {
                restart = true;
                Invoke("Restart", 5);
            }
        }
    }

    void controler()
    {
        // Holding any of these fills the gauge at 0.5 per second, so skipping from empty takes 2
        // seconds of holding.
        if (Input.GetKey(KeyCode.Z) || Input.GetKey(KeyCode.X) || Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.Mouse0) || Input.GetKey(KeyCode.Escape))
        {
            skipBtn[0].color = new Vector4(1, 1, 1, 1);
            skipBtn[1].color = new Vector4(1, 1, 1, 1);
            
            skipDisplayTime = 0;

            skipBtn[1].fillAmount += 0.5f * Time.deltaTime;

            skipPressTimer += 1f * Time.deltaTime;
        }
    }

    /// <summary>
    /// Runs through Invoke; it sets the status back to title before loading the scene.
    /// </summary>
    void Restart()
    {
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;
        SceneManager.LoadScene("TitleScene");
    }

    void LoadLanguageText()
    {
        // curLanInt values 1, 2 and 3 select translated credits, and any other value falls back to
        // English. The runs of line breaks space the sections apart as the text scrolls.
        if (GameFunction.Instance.curLanInt == 1)
            endtext.text = "遊戲引擎\nUnity\n\n\n\n\n程式/美術/音樂\nFendara\n\n\n\n\n音效\nUnity Asset Store\nRocklynn Productions\nZero Rare\n\n\n\n\n字型\nNoto Sans\nMamelon\n\n\n\n\n翻譯\nGoogle Translate\nChatGPT\nFendara\n\n\n\n\n特別感謝\nFennick\nORVENTA\ndrizzle9\nbluefinch\nQuillon\nAnchovy\nBrack\nQX.Memo\n林思遠\nVorlex\nPale Orbit\nZT(zzqq1234)\n\n\n\n\n\n\n\n\n感謝您的遊玩";
        else if (GameFunction.Instance.curLanInt == 2)
            endtext.text = "游戏引擎\nUnity\n\n\n\n\n程序/美术/音乐\nFendara\n\n\n\n\n音效\nUnity Asset Store\nRocklynn Productions\nZero Rare\n\n\n\n\n字体\nNoto Sans\nMamelon\n\n\n\n\n翻译\nGoogle Translate\nChatGPT\nFendara\n\n\n\n\n特别感谢\nFennick\nORVENTA\ndrizzle9\nbluefinch\nQuillon\nAnchovy\nBrack\nQX.Memo\n林思遠\nVorlex\nPale Orbit\nZT(zzqq1234)\n\n\n\n\n\n\n\n\n感谢您的游玩";
        else if (GameFunction.Instance.curLanInt == 3)
            endtext.text = "ゲームエンジン\nUnity\n\n\n\n\nプログラム/アート/音楽\nFendara\n\n\n\n\n効果音\nUnity Asset Store\nRocklynn Productions\nZero Rare\n\n\n\n\nフォント\nNoto Sans\nMamelon\n\n\n\n\n翻訳\nGoogle Translate\nChatGPT\nFendara\n\n\n\n\n特別感謝\nFennick\nORVENTA\ndrizzle9\nbluefinch\nQuillon\nAnchovy\nBrack\nQX.Memo\n林思遠\nVorlex\nPale Orbit\nZT(zzqq1234)\n\n\n\n\n\n\n\n\nありがとうございます";
        else
            endtext.text = "GameEngine\nUnity\n\n\n\n\nProgramer/Artist/Composer\nFendara\n\n\n\n\nSound effect\nUnity Asset Store\nRocklynn Productions\nZero Rare\n\n\n\n\nFontStyle\nNoto Sans\nMamelon\n\n\n\n\nTranslator\nGoogle Translate\nChatGPT\nFendara\n\n\n\n\nSpecial Thanks\nFennick\nORVENTA\ndrizzle9\nbluefinch\nQuillon\nAnchovy\nBrack\nQX.Memo\n林思遠\nVorlex\nPale Orbit\nZT(zzqq1234)\n\n\n\n\n\n\n\n\nThanks for playing";
    }
}
