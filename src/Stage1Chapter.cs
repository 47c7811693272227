/*
 * Runs stage 1 as a timed script driven by S1gameTime, which Update advances only while the game
 * status is isPlaying. Each frame, playingchapter compares that clock with the chapter start times
 * and the monsterChapter counter, so each counter-gated wave fires once, while InvokeRepeating
 * spawners keep creating enemies until their own time limits. After the waves, dialogSchedule
 * takes over: clicks or Z advance it while Dialog is active, and Invoke callbacks move it forward
 * after the boss falls and at the end. Start loads and saves player data first, and it can jump
 * straight to the boss when LessonFunction.stageBossFight is set; the stage ends by saving
 * progress and loading Stage2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stage1Chapter : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, not Awake.
	/// </summary>
	public static Stage1Chapter Instance;
	public int passStage;//存儲已獲得之通過關卡數

	/// <summary>
	/// Start times, in seconds of S1gameTime, of the four sections; events are placed as offsets
	/// from them, e.g. chapter[2] + 27 = 102 s for the first purple column.
	/// </summary>
	public float[] chapter = new float[4] { 5f, 30f, 75f, 125f };
	/// <summary>
	/// Wave step counter: -1 before the opening, and each gated wave in playingchapter raises it by
	/// one. BossFight sets it to 16, and 17 triggers the post-boss timer, which moves it to 18.
	/// </summary>
	public int monsterChapter = -1;
	/// <summary>
	/// Stage clock; it only grows while the game status is isPlaying, so pausing freezes every
	/// timed event.
	/// </summary>
	public float S1gameTime;
	/// <summary>
	/// Set true when the pre-fight dialogue closes at dialogSchedule 5.
	/// </summary>
	public bool bossFight = false;

	/// <summary>
	/// Indexed in LoadLanguageText: entries 0 to 2 for languages 1 to 3, and entry 3 for every
	/// other value.
	/// </summary>
	public Sprite[] tipMovePic = new Sprite[4];

	/// <summary>
	/// Music count kept in player data; Start raises it to at least 2 and the boss dialogue raises
	/// it to at least 3.
	/// </summary>
	private int musicAmount;
	public AudioClip stage1BossBGM;
	[Header("卡圖")]
	public GameObject PauseBlack, MolaMola, BlackBG, WhiteBG, tip_move, BubbleUp, SardineGoGo, BlueSeaBG, BGMoveBeach, BGMove1, BGMove2, SardineRunOut;

	[Header("對話")]
	public GameObject Dialog;
	public GameObject dialogBox;
	public Text textBox;
	/// <summary>
	/// Filled by LoadLanguageText; entry n is shown at dialogSchedule n for 0 to 4 and at n + 1 for
	/// 5 to 8.
	/// </summary>
	public string[] languageText = new string[9];
	public GameObject MolaCharacter;
	public GameObject OrangeCharacter;
	public GameObject tipPic;
	public float BGMoveSpeed = -1.3f;
	public Text[] tipText = new Text[2];
	/// <summary>
	/// The two tip lines shown at dialogSchedule 20 and 21.
	/// </summary>
	private string[] tipTextLanguage = new string[2];
	/// <summary>
	/// Dialogue step: 0 to 5 before the fight, 6 to 10 after it, 11 during the fade-out, and 20 to
	/// 23 for the title-update tip.
	/// </summary>
	public int dialogSchedule;

	[Header("怪物")]
	public GameObject SardineEnemy;
	public GameObject[] Pterophyllum = new GameObject[5];
	public GameObject Turtle;
	public GameObject Rod;
	public GameObject Crab, Boss;

    void Awake()
    {

    }

    void Start()
    {
		Application.runInBackground = false;
		Instance = this;
		//初始化起始設定
		MolaMola.SetActive(true);
        MolaControl.Instance.ToState(MolaControl.Instance.molaNormalState);
		MolaMola.GetComponent<Animator>().SetBool("OrangeIdle", false);
		


		// Player data must be loaded before PassStage and MusicAmount are read; the save below
		// writes CurrentStage and any raised MusicAmount.
		GameFunction.Instance.LoadPlayerData();
        passStage = GameFunction.Instance.playerdata.PassStage;
        musicAmount= GameFunction.Instance.playerdata.MusicAmount;
        if (musicAmount < 2)
        {
            musicAmount = 2;
            GameFunction.Instance.playerdata.MusicAmount = musicAmount;
        }

        GameFunction.Instance.playerdata.CurrentStage = 1;
        GameFunction.Instance.SavePlayerData();

        BlackBG.SetActive(true);
        GameFunction.Instance.gameStatus = GameFunction.GameStatus.isPlaying;//讓物件可以自由移動，設定遊戲開始
        GameFunction.Instance.stage = 1;

        GetComponent<AudioSource>().volume = GameFunction.Instance.BGMV;

		//Boss關
		if(LessonFunction.Instance.stageBossFight == true)
		{
			BossFight();	
		}
        LessonFunction.Instance.stageBossFight = false;
		// Runs after BossFight; the text is first needed at the boss dialogue and the tip sprite
		// at chapter[0], both later.
		LoadLanguageText();
    }
    void Update()
    { 
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // timeScale 0 stops deltaTime-based motion, and the status change also stops the
                // stage clock below in this same frame, since the next check reads the status
                // again.
                GameFunction.Instance.gameStatus = GameFunction.GameStatus.Pause;
                Time.timeScale = 0;
                PauseBlack.SetActive(true);
                SourceFunction.Instance.enterSound();
                GetComponent<AudioSource>().Pause();
            }
        }
            //產生怪物
            if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
            {
                // deltaTime is scaled, so S1gameTime follows game time.
                S1gameTime += Time.deltaTime;
                playingchapter();

                // Clicks only advance the dialogue while Dialog is active; at steps 5 and 11 it is
                // inactive, so Invoke callbacks move those steps instead.
                if(Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Mouse0))
                {
					if(Dialog.activeInHierarchy)
					{
						dialogSchedule ++;
					}
                }
            }
    }

    /// <summary>
    /// Called once per playing frame. Blocks keyed on monsterChapter fire once because each one
    /// raises the counter, blocks keyed only on a time window run on every frame inside it, and
    /// dialogue blocks reapply their text and poses every frame while dialogSchedule holds. Order
    /// matters where two blocks fire in the same frame.
    /// </summary>
    public void playingchapter()
    {
        // Opening, run on the first playing frame: 300 bubbles are placed 5 to 30 units below the
        // origin, then a repeating bubble spawner starts. Its delay and its interval are each
        // drawn once, between 0.5 and 2 seconds.
        if (monsterChapter == -1)
			{
				monsterChapter++;
				SourceFunction.Instance.underWaterSound();

				for (int i = 0; i < 300; i++)
				{
					float bubbleScale = UnityEngine.Random.Range(1f, 2f);
					GameObject bubble = Instantiate(BubbleUp, new Vector3(Random.Range(-1f, 1f), UnityEngine.Random.Range(-30f, -5f), 0), transform.rotation);
					bubble.transform.localScale = new Vector3(bubbleScale, bubbleScale, 0);
				}
				InvokeRepeating("createBubbleUp", UnityEngine.Random.Range(0.5f, 2f), UnityEngine.Random.Range(0.5f, 2f));
			}

        // FadeInOut is called every frame from 2 s to 6 s; the same -0.31 step is used on BlackBG
        // again before the boss.
        if (S1gameTime >= 2 && S1gameTime <6)
        {
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }

        // At 5 s the move tip appears and sardines start; a second sardine repeater joins at 10 s,
        // so two run side by side every 0.5 s until sardineEnemy stops them after 19 s.
        if (S1gameTime >= chapter[0] && monsterChapter == 0)
        {
            Instantiate(tip_move, new Vector3(-3, 2, 0), transform.rotation);
            monsterChapter++;
            InvokeRepeating("sardineEnemy", 0f, 0.5f);
        }

        if (S1gameTime >= chapter[0] + 5 && monsterChapter == 1)
        {
            monsterChapter++;
            InvokeRepeating("sardineEnemy", 0f, 0.5f);

        }

        //秋刀魚衝出去吧！！！！
        if (S1gameTime >= chapter[0] + 15 && S1gameTime <= chapter[0] + 18)
        {
            // One SardineGoGo per frame from 20 s to 23 s, so the total count depends on frame
            // rate.
            float sardineScale = UnityEngine.Random.Range(1.5f, 3.5f);
            GameObject sardine = Instantiate(SardineGoGo, new Vector3(UnityEngine.Random.Range(7f, 20f), UnityEngine.Random.Range(-3.6f, 3.6f), 0), transform.rotation);
            sardine.transform.localScale = new Vector3(sardineScale, sardineScale, 0);
        }

        if (S1gameTime >= chapter[0] + 16 && S1gameTime <= chapter[0] + 20)
        {
            // WhiteBG gets +0.31 each frame from 21 s to 25 s and -0.31 from 25 s to 30 s; the
            // background swap below happens at 25 s.
            GameFunction.Instance.FadeInOut(WhiteBG, 0.31f);
        }

        if (S1gameTime >= chapter[0] + 20 && S1gameTime <= chapter[0] + 25)
        {
            GameFunction.Instance.FadeInOut(WhiteBG, -0.31f);
        }

        // The activeInHierarchy check makes this run once; BossFight does the same swap when the
        // stage starts at the boss.
        if (S1gameTime >= chapter[0] + 20 && !BlueSeaBG.activeInHierarchy)
        {
            BlueSeaBG.SetActive(true);
            BGMoveBeach.SetActive(true);
            BGMove1.SetActive(true);
            BGMove2.SetActive(true);
        }

        if (S1gameTime >= chapter[0] + 22 && S1gameTime <= chapter[0] + 29)
        {
            // Called every frame from 27 s to 34 s.
            GameFunction.Instance.appearShow(this.gameObject, new Vector3(-4f, 1.5f, 0), new Vector3(4f, 1.5f, 0), 3.75f, 2.5f);
        }

        // At 30 s, orange fish start every 0.8 s; they stop after 40 s.
        if(S1gameTime >= chapter[1]  && monsterChapter == 2)
        {
            monsterChapter ++;
            InvokeRepeating("createPterophyllumOrange", 0f, 0.8f);
        }


        if(S1gameTime >= chapter[1] + 10  && monsterChapter == 3)
        {
            monsterChapter++;
            // At 40 s, two turtles, one above and one below the middle.
            Instantiate(Turtle, new Vector3(7f, 2, 0), transform.rotation);
            Instantiate(Turtle, new Vector3(7f, -2, 0), transform.rotation);
        }

        if (S1gameTime >= chapter[1] + 14 && monsterChapter == 4)
        {
            monsterChapter++;
            // At 44 s, one Pterophyllum[1] every 0.25 s from (-5, -5) until 45 s; the next block
            // starts a twin from (5, 5) at 47 s until 48 s.
            InvokeRepeating("createPterophyllumOrangeDownToUp", 0f, 0.25f);
        }

        if (S1gameTime >= chapter[1] + 17 && monsterChapter == 5)
        {
            monsterChapter++;
            InvokeRepeating("createPterophyllumOrangeUpToDown", 0f, 0.25f);
        }

        // This needs monsterChapter 6, which the block above sets at 47 s; because it is checked
        // later in the same call, the five turtles spawn in that same frame, staggered from x = 8
        // to 17.
        if (S1gameTime >= chapter[1] + 16 && monsterChapter == 6)
        {
            monsterChapter++;
            Instantiate(Turtle, new Vector3(8f, -0f, 1), transform.rotation);
            Instantiate(Turtle, new Vector3(11f, 2f, 1), transform.rotation);
            Instantiate(Turtle, new Vector3(13f, -2f, 1), transform.rotation);
            Instantiate(Turtle, new Vector3(15f, 2f, 1), transform.rotation);
            Instantiate(Turtle, new Vector3(17f, -2f, 1), transform.rotation);
        }

        // At 69 s, four SardineRunOut objects just right of the view.
        if (S1gameTime >= chapter[2] - 6 && monsterChapter == 7)
        {
            monsterChapter++;

            Instantiate(SardineRunOut, new Vector3(11.8f,-0.2f, 0), transform.rotation);
            Instantiate(SardineRunOut, new Vector3(11.5f, -0.7f, 0), transform.rotation);
            Instantiate(SardineRunOut, new Vector3(9.6f, -0.4f, 0), transform.rotation);
            Instantiate(SardineRunOut, new Vector3(9.8f, -0.8f, 0), transform.rotation);
        }

        // At 75 s, one rod; from 78 s rods every 2 s, from 81 s purple fish every 1.5 s, and from
        // 85 s crabs every 2 s.
        if (S1gameTime >= chapter[2] && monsterChapter == 8)
        {
            monsterChapter++;
            Instantiate(Rod, new Vector3(3, 8, 0), transform.rotation);
        }

        if (S1gameTime >= chapter[2] + 3  && monsterChapter == 9)
        {
            monsterChapter++;
            InvokeRepeating("createRod", 0f, 2f);
        }

        if (S1gameTime >= chapter[2] + 6 && monsterChapter == 10)
        {
            monsterChapter++;
            InvokeRepeating("createPterophyllumPurple", 0f, 1.5f);
        }


        if (S1gameTime >= chapter[2] + 10 && monsterChapter == 11)
        {
            monsterChapter++;
            InvokeRepeating("createCrab", 0f, 2f);
        }

        // From 102 s, columns of Pterophyllum[2] at x = 8: seven at 102 s on whole y from -3 to 3,
        // six at 104 s on the half steps between, and seven again at 106 s.
        if (S1gameTime >= chapter[2] + 27 && monsterChapter == 12)
        {
            monsterChapter++;
            Instantiate(Pterophyllum[2], new Vector3(8f, -3f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, -2f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, -1f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, -0f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, 1f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, 2f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, 3f, 1), transform.rotation);
        }

        if (S1gameTime >= chapter[2] + 29 && monsterChapter == 13)
        {
            monsterChapter++;
            Instantiate(Pterophyllum[2], new Vector3(8f, -2.5f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, -1.5f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, -0.5f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, 0.5f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, 1.5f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, 2.5f, 1), transform.rotation);
        }

        if (S1gameTime >= chapter[2] + 31 && monsterChapter == 14)
        {
            monsterChapter++;
            Instantiate(Pterophyllum[2], new Vector3(8f, -3f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, -2f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, -1f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, -0f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, 1f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, 2f, 1), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(8f, 3f, 1), transform.rotation);
        }

        // At 109 s, sixteen alternate between y = -3 and 3 from x = 8 to 23; this is the last
        // gated wave and leaves monsterChapter at 16 until the boss is beaten.
        if (S1gameTime >= chapter[2] + 34 && monsterChapter == 15)
        {
            monsterChapter++;
            Instantiate(Pterophyllum[2], new Vector3(8f, -3f, 2), transform.rotation);

            Instantiate(Pterophyllum[2], new Vector3(9f, 3f, 2), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(10f, -3f, 2), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(11f, 3f, 2), transform.rotation);

            Instantiate(Pterophyllum[2], new Vector3(12f, -3f, 2), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(13f, 3f, 2), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(14f, -3f, 2), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(15f, 3f, 2), transform.rotation);

            Instantiate(Pterophyllum[2], new Vector3(16f, -3f, 2), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(17f, 3f, 2), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(18f, -3f, 2), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(19f, 3f, 2), transform.rotation);

            Instantiate(Pterophyllum[2], new Vector3(20f, -3f, 2), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(21f, 3f, 2), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(22f, -3f, 2), transform.rotation);
            Instantiate(Pterophyllum[2], new Vector3(23f, 3f, 2), transform.rotation);
            Debug.Log("BeforeBoss");
        }

        // The alpha check stops the fade calls once BlackBG is clear; from 119 s to 123 s this
        // clears the full black that BossFight sets.
        if (S1gameTime >= chapter[3] - 6 && S1gameTime <= chapter[3] - 2 && BlackBG.GetComponent<SpriteRenderer>().color.a > 0)
        {
            GameFunction.Instance.FadeInOut(BlackBG, -0.31f);
        }

        // At 125 s the boss is enabled; it is enabled again every frame while dialogSchedule is
        // still 0.
        if (S1gameTime >= chapter[3] && dialogSchedule == 0)
        {
            Boss.SetActive(true);

        }

        // At 128.1 s the dialogue opens; steps 1 to 4 use +3 s, which has already passed, so they
        // follow clicks at once.
        if (S1gameTime >= chapter[3] + 3.1f && dialogSchedule == 0)
        {
            Dialog.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayUp();
            textBox.text = languageText[0];

        }

        if(S1gameTime >= chapter[3] + 3f && dialogSchedule == 1)
        {
            OrangeCharacterFunction.Instance.SetEmoteQuest(false);
            textBox.text = languageText[1];

        }

        if(S1gameTime >= chapter[3] + 3.2f && dialogSchedule == 2)
        {
            MolaCharacter.SetActive(true);
            // The box's x scale is +40 while Mola speaks and -40 while Orange speaks, which
            // mirrors it.
            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayUp();
            textBox.text = languageText[2];
        }

        if(S1gameTime >= chapter[3] + 3f && dialogSchedule == 3)
        {
            dialogBox.transform.localScale = new Vector3(-40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
            MolaCharacterFunction.Instance.SetSayDown();
            OrangeCharacterFunction.Instance.SetSayUp();
            OrangeCharacterFunction.Instance.SetEmoteAwkward(true);
            OrangeCharacterFunction.Instance.SetBrowNormal();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            textBox.text = languageText[3];
        }

        if(S1gameTime >= chapter[3] + 3f && dialogSchedule == 4)
        {
            // 開戰要放音樂
            if(GetComponent<AudioSource>().clip != stage1BossBGM)
            {
                if(musicAmount < 3)
                {
                    musicAmount = 3;
                    // MusicAmount goes both to PlayerPrefs and to the saved player data.
                    PlayerPrefs.SetInt("MusicAmount", musicAmount);
                    GameFunction.Instance.playerdata.MusicAmount = musicAmount;
                    GameFunction.Instance.SavePlayerData();
                }

                GetComponent<AudioSource>().clip = stage1BossBGM;
                LessonFunction.Instance.stageBossFight = true;

                GetComponent<AudioSource>().Play();
            }
            OrangeCharacterFunction.Instance.SetEmoteAwkward(false);
            OrangeCharacterFunction.Instance.SetBrowAngry();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            textBox.text = languageText[4];
        }
        if(S1gameTime >= chapter[3] + 3f && dialogSchedule == 5)
        {
            
            OrangeCharacterFunction.Instance.SetSayDown();
            Dialog.SetActive(false);
            bossFight = true;
        }

        // Moving to 18 keeps defeatBoss from being scheduled again; two seconds later it sets
        // dialogSchedule to 6, which reopens the dialogue.
        if(S1gameTime >= chapter[3] + 3f && monsterChapter == 17) //Boss死掉
        {
            monsterChapter++;
            Invoke("defeatBoss", 2f);
        }

        if(S1gameTime >= chapter[3] + 3f && dialogSchedule == 6)
        {
            Dialog.SetActive(true);
            OrangeCharacterFunction.Instance.SetSayUp();
            OrangeCharacterFunction.Instance.SetBrowUnhappy();
            OrangeCharacterFunction.Instance.SetEyeHappy();
            OrangeCharacterFunction.Instance.SetMouthHappy();
            OrangeCharacterFunction.Instance.SetEmoteBroken(true);


            textBox.text = languageText[5];
        }
        if(S1gameTime >= chapter[3] + 3f && dialogSchedule == 7)
        {   
			OrangeCharacterFunction.Instance.SetEyeMimi();
            textBox.text = languageText[6];
        }
        if(S1gameTime >= chapter[3] + 3f && dialogSchedule == 8)
        {
			OrangeCharacterFunction.Instance.SetBrowSmile();
			OrangeCharacterFunction.Instance.SetEyeNormal();
            textBox.text = languageText[7];
        }
        if(S1gameTime >= chapter[3] + 3f && dialogSchedule == 9)
        {
            MolaCharacter.SetActive(true);
            dialogBox.transform.localScale = new Vector3(40f, dialogBox.transform.localScale.y, dialogBox.transform.localScale.z);
            OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayUp();
            textBox.text = languageText[8];
        }
        // Runs once, since it ends by setting dialogSchedule to 11 directly. On a first clear
        // (passStage below 2) the title-update tip follows after 5 s; otherwise Stage2 loads after
        // 5 s. Hearts and stars are written to player data here.
        if (S1gameTime >= chapter[3] + 3f && dialogSchedule == 10)
        {
			OrangeCharacterFunction.Instance.SetSayDown();
            MolaCharacterFunction.Instance.SetSayDown();
            Dialog.SetActive(false);

            if (passStage < 2)
            {
                Invoke("TitleUpdateTip", 5);
            }
             else
             {
				Invoke("NextStage", 5);
			 }

			GameFunction.Instance.playerdata.HeartAmount = MolaControl.Instance.heartAmount;//紀錄生命
            GameFunction.Instance.playerdata.StarAmount = MolaControl.Instance.starAmount;//紀錄能力
            GameFunction.Instance.SavePlayerData();
            dialogSchedule = 11;
        }

        // Every frame at step 11, BlackBG fades and the music drops by 0.4% of BGMV, reaching zero
        // after 250 frames, about 4.2 s at 60 fps, before the 5 s Invoke fires.
        if(S1gameTime >= chapter[3] + 3f && dialogSchedule == 11)
        {
            GameFunction.Instance.FadeInOut(BlackBG, 0.31f);
            GetComponent<AudioSource>().volume -= GameFunction.Instance.BGMV * 0.004f;
        }

        if(S1gameTime >= chapter[3] + 3f && dialogSchedule == 20)
        {
			// Dialog stays active but is scaled to zero: activeInHierarchy stays true, so clicks
			// in Update still advance to 21 and 22 while only the tip text shows.
			Dialog.SetActive(true);
			Dialog.transform.localScale = new Vector3(0, 0, 0);
			tipText[0].text = tipTextLanguage[0];
        }

        if (S1gameTime >= chapter[3] + 3f && dialogSchedule == 21)
        {
            tipPic.SetActive(true);
            tipText[0].text = "";
            tipText[1].text = tipTextLanguage[1];//"若覺得關卡太困難\n可回到標題畫面升級翻車魚";
        }

        // Raising dialogSchedule to 23 makes this run once, so NextStage is invoked a single time.
        if (S1gameTime >= chapter[3] + 3f && dialogSchedule == 22)
        {
			Dialog.SetActive(false);
			tipText[1].text = "";
			tipPic.SetActive(false);
			Invoke("NextStage", 1f);
			dialogSchedule++;
        }
	}
    /// <summary>
    /// Runs on the repeat set up in the opening; spawns near the bottom, between y = -5 and -4.
    /// </summary>
    private void createBubbleUp()
    {
        Instantiate(BubbleUp, new Vector3(UnityEngine.Random.Range(-5f, 5f), UnityEngine.Random.Range(-4f, -5f), 1), transform.rotation);
    }

	/// <summary>
	/// Drawn from objPool rather than Instantiate. After 19 s, CancelInvoke with no name stops
	/// every Invoke and InvokeRepeating on this component, which ends both sardine repeaters and
	/// also the bubble spawner.
	/// </summary>
	private void sardineEnemy()
	{
        if(S1gameTime <= chapter[0] + 14)
        {
            objPool.GetInstance().GetObj(SardineEnemy, new Vector3(UnityEngine.Random.Range(5f, 18f), UnityEngine.Random.Range(-3f, 3f), 0), transform.rotation);
        }
        else
        {
            CancelInvoke();
        }
        
	}

    /// <summary>
    /// Every 0.8 s until 40 s; the parameterless CancelInvoke ends every pending invoke here too.
    /// </summary>
    private void createPterophyllumOrange()
    {
        if (S1gameTime <= chapter[1] + 10)
        {
			Instantiate(Pterophyllum[0], new Vector3(7f, UnityEngine.Random.Range(-2.8f, 2.8f), 0), transform.rotation);
		}
        else
        {
            CancelInvoke();
        }
    }

    /// <summary>
    /// Runs from 44 s to 45 s at 0.25 s steps, four or five fish depending on frame timing.
    /// </summary>
    private void createPterophyllumOrangeDownToUp()
    {
        if (S1gameTime <= chapter[1] + 15)
        {
            Instantiate(Pterophyllum[1], new Vector3(-5, -5, 1), transform.rotation);
        }
        else
        {
            CancelInvoke();
        }
    }

    /// <summary>
    /// Same pattern from 47 s to 48 s, starting at (5, 5).
    /// </summary>
    private void createPterophyllumOrangeUpToDown()
    {
        if (S1gameTime <= chapter[1] + 18)
        {
            Instantiate(Pterophyllum[1], new Vector3(5, 5, 2), transform.rotation);
        }
        else
        {
            CancelInvoke();
        }
    }

    /// <summary>
    /// Rods from 78 s until 99 s, at x 0 to 6 and y 8 to 9.
    /// </summary>
    private void createRod()
    {
        if (S1gameTime <= chapter[2] + 24)
        {
            Instantiate(Rod, new Vector3(Random.Range(0f, 6f), Random.Range(8f, 9f), 1), transform.rotation);
        }
        else
        {
            CancelInvoke();
        }
    }

    /// <summary>
    /// Every 1.5 s from 81 s until 95 s.
    /// </summary>
    private void createPterophyllumPurple()
    {
        if (S1gameTime <= chapter[2] + 20)
        {
            Instantiate(Pterophyllum[2], new Vector3(7f, UnityEngine.Random.Range(-2.5f, 3f), 0), transform.rotation);
        }
        else
        {
            // By name: the rod and crab spawners run on to chapter[2] + 24.
            CancelInvoke("createPterophyllumPurple");
        }
    }

    /// <summary>
    /// Every 2 s from 85 s until 99 s at (7, -3.15); whichever of this and createRod first finds
    /// the clock past 99 s cancels both.
    /// </summary>
    private void createCrab()
    {
        if (S1gameTime <= chapter[2] + 24)
        {
            Instantiate(Crab, new Vector3(7f, -3.15f, 0), transform.rotation);
        }
        else
        {
            CancelInvoke();
        }
    }

    /// <summary>
    /// Invoked 2 s after monsterChapter reaches 17.
    /// </summary>
    private void defeatBoss()
    {
		dialogSchedule = 6;
	}

    /// <summary>
    /// Sets the title status before loading TitleScene.
    /// </summary>
    private void Restart()
    {
		GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;
		SceneManager.LoadScene("TitleScene");
	}

    /// <summary>
    /// Clears stageBossFight so the next load of this scene starts from the beginning, raises
    /// PassStage to 2 if it is lower, unlocks the stage achievement and loads Stage2.
    /// </summary>
    private void NextStage()
    {
        LessonFunction.Instance.stageBossFight = false;

        if (passStage < 2)
        {
            PlayerPrefs.SetInt("PassStage", 2);
            GameFunction.Instance.playerdata.PassStage = 2;
            GameFunction.Instance.SavePlayerData();
        }

        GameFunction.Instance.UnlockAchievement("Stage1_completed");
        SceneManager.LoadScene("Stage2");

		// SceneManager.LoadScene completes after the current frame, so this line still runs and
		// restores the Dialog scale that step 20 set to zero.
		Dialog.transform.localScale = new Vector3(-40f, 40f, 0);
	}

	/// <summary>
	/// Called 5 s after the outro on a first clear: it moves dialogSchedule to 20 for the tip and
	/// saves PassStage 2. The passStage field keeps its old value, so NextStage saves 2 again.
	/// </summary>
	private void TitleUpdateTip()
	{
		dialogSchedule = 20; 
        PlayerPrefs.SetInt("PassStage", 2);
        GameFunction.Instance.playerdata.PassStage = 2;
        GameFunction.Instance.SavePlayerData();

		SourceFunction.Instance.choiceSound();
	}

    /// <summary>
    /// Start calls this before the first playingchapter frame. With S1gameTime at 118.5 (125 -
    /// 6.5), every wave time has passed, and monsterChapter 16 skips the opening, so no bubbles
    /// spawn. BlackBG is made fully opaque, so the fade from 119 s to 123 s reveals the boss scene.
    /// </summary>
    void BossFight()
	{
		if (!BlueSeaBG.activeInHierarchy)
		{
			BlueSeaBG.SetActive(true);
			BGMoveBeach.SetActive(true);
			BGMove1.SetActive(true);
			BGMove2.SetActive(true);
		}

		BlackBG.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
		S1gameTime = chapter[3] - 6.5f;
		dialogSchedule = 0;
		monsterChapter = 16;
	}

    /// <summary>
    /// Chooses text by GameFunction.curLanInt: values 1, 2 and 3 each have a case, and any other
    /// value uses the English set. It also swaps the sprite on tip_move; that object is
    /// instantiated at 5 s, so the copy shows the chosen picture.
    /// </summary>
    private void LoadLanguageText()
    {
        switch(GameFunction.Instance.curLanInt)
        {
            case 1:
				tip_move.GetComponent<SpriteRenderer>().sprite = tipMovePic[0];

				languageText[0] = "唉呀！是迷路的孩子嗎？";
                languageText[1] = "後面很危險，不能再繼續前進了哦！";
                languageText[2] = "啵啵啵";
                languageText[3] = "啵啵啵...？";
                languageText[4] = "...總之我會阻止你繼續前進的，別怪我不客氣啊！";
                languageText[5] = "唉呀...雖然有手下留情，但沒想到居然會輸給一隻魚。";
                languageText[6] = "即使有這樣的實力，前進還是要小心點呀。";
                languageText[7] = "保重囉！";
                languageText[8] = "啵啵啵";
				tipTextLanguage[0] = "標題畫面已更新！";
				tipTextLanguage[1] = "若覺得關卡太困難 \n可回到標題畫面升級翻車魚";
                break;

            case 2:
				tip_move.GetComponent<SpriteRenderer>().sprite = tipMovePic[1];

				languageText[0] = "唉呀！是迷路的孩子吗？";
                languageText[1] = "后面很危险，不能再继续前进了哦！";
                languageText[2] = "啵啵啵";
                languageText[3] = "啵啵啵...？";
                languageText[4] = "...总之我会阻止你继续前进的，别怪我不客气啊！";
                languageText[5] = "唉呀...虽然有手下留情，但没想到居然会输给一只鱼。";
                languageText[6] = "即使有这样的实力，前进还是要小心点呀。";
                languageText[7] = "保重啰！";
                languageText[8] = "啵啵啵";
				tipTextLanguage[0] = "标题画面已更新！";
				tipTextLanguage[1] = "若觉得关卡太困难 \n可回到标题画面升级翻车鱼";
                break;

            case 3:
				tip_move.GetComponent<SpriteRenderer>().sprite = tipMovePic[2];

				languageText[0] = "あら！迷子ですか？";
				languageText[1] = "この先は危険だよ、もうこれ以上進めないよ！";
				languageText[2] = "ポポポ";
				languageText[3] = "ポポポ...？";
				languageText[4] = "...とにかく、これ以上進ませないからね！悪く思わないでよ！";
				languageText[5] = "はぁ...手加減したとはいえ、まさか魚に負けるなんて。";
				languageText[6] = "こんな実力があっても、進むときは気をつけてね。";
				languageText[7] = "気をつけてね！";
				languageText[8] = "ポポポ";
				tipTextLanguage[0] = "タイトル画面が更新されました！";
				tipTextLanguage[1] = "ステージが難しすぎる場合は、\nタイトル画面でマンボウを強化できます";
				break;

            default:
				tip_move.GetComponent<SpriteRenderer>().sprite = tipMovePic[3];

				languageText[0] = "Oh no!Is this a lost child ? ";
                languageText[1] = "It's dangerous ahead, you can't continue any further!";
                languageText[2] = "Pop Pop";
                languageText[3] = "Pop Pop...?";
                languageText[4] = "...Anyway, I'll stop you from going further. Don't blame me for being rude!";
                languageText[5] = "Sigh... Even though I held back, I didn't expect to lose to a fish.";
                languageText[6] = "Even with such strength, you should still be careful moving forward.";
                languageText[7] = "Take care!";
                languageText[8] = "Pop Pop";
				tipTextLanguage[0] = "The title screen has been updated!";
				tipTextLanguage[1] = "If you find the game too difficult, \nyou can return to the title screen to upgrade the molamola.";
				break;
        }
	}

}
