/*
 * Holds the scene-wide game state that other scripts read through Instance: play status, stage,
 * boss and dialogue flags, audio volumes and language. Awake loads the volumes and language from a
 * three-line settings.ini, creating it with system-language defaults on first run. Start then
 * copies the cheat flag from LessonFunction.Instance, which must already exist. Update counts
 * frames for the OnGUI FPS label, polls debug keys only while cheating, and blocks shooting while
 * talking. Player progress moves between the live playerdata and the SteamStorage copy that
 * SaveLoadFile writes. Achievements go through the Steamworks API only when SteamManager is
 * initialized.
 */
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using Steamworks;

public class GameFunction : MonoBehaviour
{
    public static GameFunction Instance;

    public enum GameStatus  //射擊天使遊戲進行狀態
    {
        isTitle,
        isPlaying,
        Pause
    }

    /// <summary>
    /// Relative path, so System.IO resolves it against the process's current working directory, not
    /// persistentDataPath.
    /// </summary>
    private string path = "settings.ini";

    public GameStatus gameStatus;

    public bool bossFighting;

    public int stage = 1;

    public PlayerData SteamStorage = new PlayerData();

    public bool talking;

    /// <summary>
    /// Music and sound-effect volumes; initialize sets both to 0.8 and readINI loads them from the
    /// file.
    /// </summary>
    public float BGMV;
    public float SEV;

    public string curLanStr = "English";

    /// <summary>
    /// Numeric twin of curLanStr, kept in step by initialize and readINI: 0 English, 1
    /// ChineseTraditional, 2 ChineseSimplified, 3 Japanese.
    /// </summary>
    public int curLanInt;

    public bool R18;

    public GameObject BubbleDeadAnimation;
    public GameObject DeadAnimation;

    public GameObject ClearEnemyBox;

    public GameObject item_heart;
    public GameObject item_star;

    /// <summary>
    /// Time scale restored when the cheat speed keys are released.
    /// </summary>
    public float gameSpeed = 1f;

    public bool cheating;

    private float m_LastUpdateShowTime = 0f; //上一次更新帧率的时间;  
    /// <summary>
    /// Length of each FPS measuring window, in real seconds.
    /// </summary>
    private float m_UpdateShowDeltaTime = 1f;

    private int m_FrameUpdate = 0;

    private float m_FPS = 0;

    public SteamManager steamManager;

    /// <summary>
    /// Live player stats; SavePlayerData copies them into SteamStorage, which is what SaveLoadFile
    /// persists.
    /// </summary>
    public PlayerData playerdata = new PlayerData();

    void Awake()
    {
        Application.targetFrameRate = 60;
        Instance = this;
        // First launch writes defaults; later launches load the saved file, whose three lines
        // readINI expects.
        if (!File.Exists(path))
        {
            initialize();
        }
        else
        {
            readINI();
        }
    }

    void Start()
    {
        Application.targetFrameRate = 60;  //控制遊戲畫格每秒60   
        // Starts the FPS window on real time, so the count ignores Time.timeScale changes from the
        // cheat keys.
        m_LastUpdateShowTime = Time.realtimeSinceStartup;

        // LessonFunction.Instance must already be set when this Start runs.
        cheating = LessonFunction.Instance.cheating;
        Debug.Log(Application.persistentDataPath);

    }

    void Update()
    {
        //统计帧数
        ++m_FrameUpdate;
        if (Time.realtimeSinceStartup - m_LastUpdateShowTime >= m_UpdateShowDeltaTime)
        {
            // Averages frames over the elapsed window, then restarts the window: 61 frames in 1.02
            // seconds gives about 59.8 FPS.
            m_FPS = m_FrameUpdate / (Time.realtimeSinceStartup - m_LastUpdateShowTime);
            m_FrameUpdate = 0;
            m_LastUpdateShowTime = Time.realtimeSinceStartup;
        }

        // Debug keys are polled only while cheating is on: hold LeftControl or S to change speed,
        // J for the ending, and Space or P for achievement tests.
        if (cheating)
        {
            SpeedRun();
            SlowdRun();
            GoToEnding();
            testAchievement();
            achievementReset();
        }

        // Clears the player's shooting flag every frame for as long as talking is true.
        if (talking)
        {
            MolaControl.Instance.isShoting = false;
        }
    }

    /// <summary>
    /// Works one frame at a time: while alpha is below 2 it rises by 0.1 per second, otherwise it
    /// falls at the same rate, and the sprite's RGB is kept.
    /// </summary>
    public void appearFadeInOut(GameObject obj)
    {
        float alpha = obj.GetComponent<SpriteRenderer>().color.a;
        if (alpha < 2)
        {
            alpha += 0.1f * Time.deltaTime;
            obj.GetComponent<SpriteRenderer>().color = new Vector4(obj.GetComponent<SpriteRenderer>().color.r, 
                                                                      obj.GetComponent<SpriteRenderer>().color.g, 
                                                                      obj.GetComponent<SpriteRenderer>().color.b, alpha);
        }
        else if (alpha >= 2)
        {
            alpha -= 0.1f * Time.deltaTime;
            obj.GetComponent<SpriteRenderer>().color = new Vector4(obj.GetComponent<SpriteRenderer>().color.r, 
                                                                      obj.GetComponent<SpriteRenderer>().color.g, 
                                                                      obj.GetComponent<SpriteRenderer>().color.b, alpha);
        }
    }

    void OnGUI()
    {
        GUI.color = new Color(1, 1, 1, 0.6f);
        // Drawn at about 91% of screen width and height, near the bottom-right corner, with the
        // 60% opacity set just above.
        GUI.Label(new Rect(Screen.width / 1.1f, Screen.height / 1.1f, 100, 100), "FPS: " + Mathf.Round(m_FPS));
    }

    /// <summary>
    /// Each call moves alpha by fadeSpeed per second, clamped to 0 to 1; positive fades in and
    /// negative fades out. At fadeSpeed 0.5 and a 0.016 s frame, alpha gains 0.008.
    /// </summary>
    public void FadeInOut(GameObject obj, float fadeSpeed)
    {
        float alpha = obj.GetComponent<SpriteRenderer>().color.a;
        alpha += fadeSpeed * Time.deltaTime;
        obj.GetComponent<SpriteRenderer>().color = new Color(obj.GetComponent<SpriteRenderer>().color.r,
                                                      obj.GetComponent<SpriteRenderer>().color.g, 
                                                      obj.GetComponent<SpriteRenderer>().color.b, 
                                                      Mathf.Clamp01(alpha));
    }
    public void BubbleDead(GameObject bubble)
    {
        // Objects with this clone name are left untouched. Every other bubble spawns the burst
        // effect and goes back to objPool rather than being destroyed.
        if (bubble.name != "OrangeWaterTop_player(Clone)")
        {
            Instantiate(BubbleDeadAnimation, bubble.transform.position, bubble.transform.rotation);
            objPool.GetInstance().RecycleObj(bubble);
        }
    }

    public void DeadAnime(GameObject Unit, float size)
    {
        // The scale is written on the referenced template before cloning, so each clone copies it
        // and the template keeps the last size until the next call.
        DeadAnimation.transform.localScale = new Vector3(size, size, 1);
        Instantiate(DeadAnimation, Unit.transform.position, Unit.transform.rotation);
    }

    //计算目标与敌机之间的角度,原理：点与点的位置与x轴之间的夹角
    public float GetAngle(Vector3 a, Vector3 b)
    {
        if ((a.x == b.x && a.y == b.y))
        {
            return 0;
        }
        b = b - a;
        b.z = 0;
        var angle = Mathf.Acos(b.x / b.magnitude) * Mathf.Rad2Deg;
        if (b.y >= 0)
        {
            return angle;
        }
        else
        {
            return 360 - angle;
        }
    }

    /// <summary>
    /// Moves obj toward to and measures progress from from, so obj should start at from. With from
    /// (0,0) and to (10,0), it fades in until 4.7 units, crawls at 5% speed between 4.7 and 5.3,
    /// then fades out 1.2 times faster for the rest.
    /// </summary>
    public void appearShow(GameObject obj, Vector3 from, Vector3 to, float moveSpeed, float lightenSpeed)
    {
        float l_leave = Vector3.Distance(from, to);
        float l_from = Vector3.Distance(from, obj.transform.position);

        if (l_from < l_leave * 0.47)
        {
            FadeInOut(obj, lightenSpeed);
            obj.transform.position = Vector3.MoveTowards(obj.transform.position, to, moveSpeed * Time.deltaTime);
        }
        else if (l_from > l_leave * 0.53f)
        {
            FadeInOut(obj, -lightenSpeed * 1.2f);
            obj.transform.position = Vector3.MoveTowards(obj.transform.position, to, moveSpeed * Time.deltaTime);
        }
        else
        {
            obj.transform.position = Vector3.MoveTowards(obj.transform.position, to, moveSpeed * 0.05f * Time.deltaTime);
        }
    }

    public void ClearEnemy()
    {
        ClearEnemyBox.SetActive(true);
        // Invoke finds NotClearEnemy by name, so renaming that method stops the box from being
        // turned off.
        Invoke("NotClearEnemy", 1f);
    }
    public void ClearEnemy(float time)
    {
        ClearEnemyBox.SetActive(true);
        Invoke("NotClearEnemy", time);
    }
    public void NotClearEnemy()
    {
        ClearEnemyBox.SetActive(false);
    }

    /// <summary>
    /// Called only when settings.ini is missing. The system language's enum name picks the
    /// language: plain Chinese is treated as Traditional and anything unlisted as English.
    /// </summary>
    void initialize()//第一次执行的时候成立
    {
        BGMV = 0.8f;
        SEV = 0.8f;
        string LanTitle = Application.systemLanguage.ToString();
        switch (LanTitle)
        {
            case "Chinese":
                curLanInt = 1;
                curLanStr = "ChineseTraditional";
                break;
            case "ChineseTraditional":
                curLanInt = 1;
                curLanStr = "ChineseTraditional";
                break;
            case "ChineseSimplified":
                curLanInt = 2;
                curLanStr = LanTitle;
                break;
            case "Japanese":
                curLanInt = 3;
                curLanStr = LanTitle;
                break;
            default:
                curLanInt = 0;
                curLanStr = "English";
                break;
        }
        // Written at once so the next launch takes the readINI path.
        writeINI(BGMV, SEV, curLanStr);
    }

    /// <summary>
    /// Overwrites the file (append false) with three key=value lines. Readers only use the text
    /// after '=', so the key wording does not matter.
    /// </summary>
    public void writeINI(float BGMV, float SEV, string lang)
    {
        using (StreamWriter sw = new StreamWriter(path, false, Encoding.UTF8))
        {
            sw.WriteLine("BGM Volume=" + BGMV);
            sw.WriteLine("SE  Volume=" + SEV);
            sw.WriteLine("Language=" + lang);
        }
    }

    /// <summary>
    /// Same layout, but the language is written as its number rather than a name.
    /// </summary>
    public void writeINI(float BGMV, float SEV, int lang)
    {
        using (StreamWriter sw = new StreamWriter(path, false, Encoding.UTF8))
        {
            sw.WriteLine("BGM Volume=" + BGMV);
            sw.WriteLine("SE  Volume=" + SEV);
            sw.WriteLine("Language=" + lang);
        }
    }

    public void readINI()
    {
        // One slot per line, in the order writeINI produces: music volume, effects volume,
        // language.
        string[] iniContent = new string[3];//设置目前的初始
        int i = 0;
        using (StreamReader sr = new StreamReader(path))
        {
            while (sr.EndOfStream != true)
            {
                iniContent[i] = sr.ReadLine();
                i++;
            }
        }
        BGMV = getNumber(iniContent[0]);
        SEV = getNumber(iniContent[1]);
        curLanStr = getStr(iniContent[2]);
        // Same mapping as initialize, so curLanInt and curLanStr agree after loading; unknown
        // names load as English.
        switch (curLanStr)
        {
            case "Chinese":
                curLanInt = 1;
                curLanStr = "ChineseTraditional";
                break;
            case "ChineseTraditional":
                curLanInt = 1;
                curLanStr = "ChineseTraditional";
                break;
            case "ChineseSimplified":
                curLanInt = 2;
                break;
            case "Japanese":
                curLanInt = 3;
                break;
            default:
                curLanInt = 0;
                curLanStr = "English";
                break;
        }
    }

    /// <summary>
    /// Parses everything after the first '=': "BGM Volume=0.8" gives 0.8. With no '=', IndexOf
    /// returns -1 and the whole line is parsed; non-numeric text makes float.Parse throw.
    /// </summary>
    float getNumber(string str)
    {
        char[] chars = str.ToCharArray();

        int index = System.Array.IndexOf(chars, '=');

        StringBuilder stringBuilder = new StringBuilder();
        for (int i = index + 1; i < chars.Length; i++)
        {
            stringBuilder.Append(chars[i]);
        }
        return float.Parse(stringBuilder.ToString());
    }

    bool getBool(string str)
    {
        char[] chars = str.ToCharArray();

        int index = System.Array.IndexOf(chars, '=');

        StringBuilder stringBuilder = new StringBuilder();
        for (int i = index + 1; i < chars.Length; i++)
        {
            stringBuilder.Append(chars[i]);
        }
        // Only exactly "1" counts as true.
        if (stringBuilder.ToString() == "1")
        {
            return true;
        }
        return false;
    }

    int getInt(string str)
    {
        char[] chars = str.ToCharArray();

        int index = System.Array.IndexOf(chars, '=');

        StringBuilder stringBuilder = new StringBuilder();
        for (int i = index + 1; i < chars.Length; i++)
        {
            stringBuilder.Append(chars[i]);
        }
        return int.Parse(stringBuilder.ToString());
    }

    string getStr(string str)
    {
        char[] chars = str.ToCharArray();

        int index = System.Array.IndexOf(chars, '=');

        StringBuilder stringBuilder = new StringBuilder();
        for (int i = index + 1; i < chars.Length; i++)
        {
            stringBuilder.Append(chars[i]);
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    /// While playing, holding LeftControl runs the game at six times speed, and releasing it
    /// returns to gameSpeed.
    /// </summary>
    void SpeedRun()
    {
        if (Input.GetKeyDown(KeyCode.LeftControl) && gameStatus == GameStatus.isPlaying)
        {
            Time.timeScale = 6;
        }

        if (Input.GetKeyUp(KeyCode.LeftControl) && gameStatus == GameStatus.isPlaying)
        {
            Time.timeScale = gameSpeed;
        }
    }

    /// <summary>
    /// While playing, holding S runs the game at 0.2 speed, and releasing it returns to gameSpeed.
    /// </summary>
    void SlowdRun()
    {
        if (Input.GetKeyDown(KeyCode.S) && gameStatus == GameStatus.isPlaying)
        {
            Time.timeScale = 0.2f;
        }

        if (Input.GetKeyUp(KeyCode.S) && gameStatus == GameStatus.isPlaying)
        {
            Time.timeScale = gameSpeed;
        }
    }

    /// <summary>
    /// J jumps straight to EndScene in any game status.
    /// </summary>
    void GoToEnding()
    {
        if (Input.GetKeyDown(KeyCode.J))
        {
            SceneManager.LoadScene("EndScene");
        }
    }

    void testAchievement()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            UnlockAchievement("ACH_WIN_ONE_GAME");
           
        }
    }
    /// <summary>
    /// P resets every Steam stat, with true also clearing achievements, and StoreStats commits the
    /// reset to Steam.
    /// </summary>
    void achievementReset()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            //ResetAllStats is unity steamworks.net api 
            SteamUserStats.ResetAllStats(true);
            SteamUserStats.StoreStats();    //store那指令一定要記得寫
        }
    }

    /// <summary>
    /// Copies each field into SteamStorage before saving. LessonClear is copied by playerdata's
    /// length, so SteamStorage.LessonClear needs at least as many slots.
    /// </summary>
    public void SavePlayerData()
    {
        SteamStorage.Health = playerdata.Health;
        SteamStorage.Regeneration = playerdata.Regeneration;
        SteamStorage.Energy = playerdata.Energy;
        SteamStorage.EnergyRecovery = playerdata.EnergyRecovery;
        SteamStorage.Power = playerdata.Power;
        SteamStorage.PassStage = playerdata.PassStage;
        SteamStorage.CurrentStage = playerdata.CurrentStage;
        SteamStorage.MusicAmount = playerdata.MusicAmount;
        for (var i = 0; i < playerdata.LessonClear.Length; i++)
        {
            SteamStorage.LessonClear[i] = playerdata.LessonClear[i];
        }
        SteamStorage.HeartAmount = playerdata.HeartAmount;
        SteamStorage.StarAmount = playerdata.StarAmount;

        SaveLoadFile.Save(SteamStorage);
    }
    public void LoadPlayerData()
    {
        // A null result means no save exists.
        if(SaveLoadFile.Load() != null)
        {
            SteamStorage = SaveLoadFile.Load();
            // Loaded values are clamped: stats to 1–9, stages to 1–7, and heart and star counts to
            // 0–99999. A stored Health of 0 loads as 1 and Power 12 as 9. MusicAmount and
            // LessonClear are copied unclamped.
            playerdata.Health = Mathf.Clamp(SteamStorage.Health, 1, 9);
            playerdata.Regeneration = Mathf.Clamp(SteamStorage.Regeneration, 1, 9);
            playerdata.Energy = Mathf.Clamp(SteamStorage.Energy, 1, 9);
            playerdata.EnergyRecovery = Mathf.Clamp(SteamStorage.EnergyRecovery, 1, 9);
            playerdata.Power = Mathf.Clamp(SteamStorage.Power, 1, 9);
            playerdata.PassStage = Mathf.Clamp(SteamStorage.PassStage, 1, 7);
            playerdata.CurrentStage = Mathf.Clamp(SteamStorage.CurrentStage, 1, 7);
            playerdata.MusicAmount = SteamStorage.MusicAmount;
            for (var i = 0; i < playerdata.LessonClear.Length; i++)
            {
                playerdata.LessonClear[i] = SteamStorage.LessonClear[i];
            }
            playerdata.HeartAmount = Mathf.Clamp(SteamStorage.HeartAmount, 0, 99999);
            playerdata.StarAmount = Mathf.Clamp(SteamStorage.StarAmount, 0, 99999);
        }
        else
        {
            // A fresh profile starts every stat and stage at 1 and the currencies at 0, then is
            // saved so a file exists from now on.
            playerdata.Health = 1;
            playerdata.Regeneration = 1;
            playerdata.Energy = 1;
            playerdata.EnergyRecovery = 1;
            playerdata.Power = 1;
            playerdata.PassStage = 1;
            playerdata.CurrentStage = 1;
            playerdata.MusicAmount = 1;
            for (var i = 0; i < playerdata.LessonClear.Length; i++)
            {
                playerdata.LessonClear[i] = false;
            }
            playerdata.HeartAmount = 0;
            playerdata.StarAmount = 0;

            SavePlayerData();
        }
    }

    /// <summary>
    /// Does nothing without a SteamManager reference, and only logs when Steam is not initialized.
    /// The success or failure log depends on the second SetAchievement call's return. The
    /// cheat-only sounds give audible feedback during testing.
    /// </summary>
    public void UnlockAchievement(string achievementID)
    {
        if (steamManager)
        {
            if (SteamManager.Initialized)
            {
            
                SteamUserStats.SetAchievement(achievementID);
               
                SteamUserStats.StoreStats();
                if (SteamUserStats.SetAchievement(achievementID))
                {
                    Debug.Log("成功解鎖成就: " + achievementID);
                    SteamUserStats.StoreStats();

                    if (cheating)
                    {
                        SourceFunction.Instance.choiceSound();
                    }
                }
                else
                {
                    Debug.Log("成就解鎖失敗: " + achievementID);
                    if (cheating)
                    {
                        SourceFunction.Instance.errorSound();
                    }
                }
            }
            else
            {
                Debug.LogError("Steam API 未初始化,無法解鎖成就");
                if (cheating)
                {
                    SourceFunction.Instance.BossDeadBombSound();
                }
            }
        }
    }
}
