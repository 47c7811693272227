/*
 * Runs stage 5 as a timeline driven by gameTime: Update advances the clock while the stage is
 * playing and no dialog or boss fight is active, and playingchapter compares it with the chapter
 * boundaries to spawn enemies, toggle scenery and effects, and script the dialog. Within each
 * chapter, monsterChapter acts as a one-shot cursor so each timed spawn happens once, while the
 * loopTime slots pace repeating spawns. dialogSchedule advances on key or mouse presses while
 * talking and selects which line, portraits and speaker side are shown; the pre-fight dialog ends
 * by setting bossFighting, and a closing dialog runs from step 50 to 58. Start loads and saves
 * player data through GameFunction and, when LessonFunction's stageBossFight flag is set, jumps
 * straight to the boss section through BossFight. NextStage, queued at the end, records progress
 * and loads Stage6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stage5Function : MonoBehaviour {
	/// <summary>
	/// Assigned in Start, so other scripts can reach the running stage through it only after this
	/// object's Start has run.
	/// </summary>
	public static Stage5Function Instance;
	/// <summary>
	/// Chapter boundaries in gameTime seconds. playingchapter runs the branch whose open interval
	/// holds gameTime; for example gameTime 100 lies between 88 and 143 and runs the third branch.
	/// Five values give four branches, and index 4 only closes the last one.
	/// </summary>
	public float[] chapter = new float[] { 33.0f, 88.0f, 143.0f, 197.0f , 225.0f };
	/// <summary>
	/// Copy of the saved PassStage taken in Start; NextStage compares against this copy, not a
	/// fresh read.
	/// </summary>
	public int passStage;
	/// <summary>
	/// Mirror of playerdata.MusicAmount. Start raises it to at least 10 and the switch to the boss
	/// track raises it to at least 11; neither lowers it.
	/// </summary>
	int musicAmount;
	/// <summary>
	/// Stage clock. It stops while dialog is open or the boss fight runs, so that time is not
	/// counted toward later timed events.
	/// </summary>
	public float gameTime=0; //秒
	public AudioClip stageBGM;
	public AudioClip stageBossBGM;

	public GameObject PauseBlack;
	public GameObject MolaMola;

	//Animation
	public GameObject BlackBG;

	//Dialog
	public GameObject Dialog;
	/// <summary>
	/// Dialog step counter, also used once as a spawn flag in the third chapter. Values 1 to 10
	/// drive the pre-fight dialog and 48 to 58 the closing sequence.
	/// </summary>
	public int dialogSchedule;
	public GameObject dialogBox;
	public Text textBox;
	public GameObject MolaCharacter;
	public GameObject OrangeCharacter;
	public GameObject BossCharacter;
	/// <summary>
	/// Seventeen lines filled by LoadLanguageText. Index n is shown at step n for 0 to 9 and at
	/// step n + 40 for 10 to 16, so step 50 shows index 10.
	/// </summary>
	public string[] languageText = new string[17];
	/// <summary>
	/// Indexed 0 to 5 by the boss dialog steps.
	/// </summary>
	public Sprite[] bossEmotion = new Sprite[6];
	/// <summary>
	/// Set at dialog step 10. While true, Update neither advances gameTime nor calls
	/// playingchapter.
	/// </summary>
	public bool bossFighting;

	/// <summary>
	/// Four accumulators that pace repeating spawns. Each adds Time.deltaTime inside its window and
	/// resets to zero once it passes its interval, so a 0.45 threshold gives one spawn about every
	/// 0.45 s plus part of a frame. Slots are shared between chapters and carry leftover time over
	/// unless reset.
	/// </summary>
	float[] loopTime = new float[4];

	[Header("Object")]
	public int monsterChapter = 0;
	public GameObject Blobflsch01;
	public GameObject[] Dasyatidae00 = new GameObject[3];
	public GameObject Sardine00;
	public GameObject[] Pagrus01 = new GameObject[8];
	public GameObject[] Pagrus02 = new GameObject[2];
	public GameObject[] Dasyatidae02 = new GameObject[2];
	public GameObject[] Whale = new GameObject[2];
	public GameObject[] JellyFish_BG = new GameObject[2];
	public GameObject[] JellyFish00 = new GameObject[2];
	public GameObject[] Turtle00 = new GameObject[2];
	public GameObject[] SeaStar00 = new GameObject[2];
	public GameObject particleMist;
	public GameObject particleBubble;
	public GameObject PS_fish;
	public GameObject SeaStar01;
	public GameObject Pagrus03;
	public GameObject SeaStar02;
	public GameObject SeaStar03;
	public GameObject Squid00;
	public GameObject BossShow;
	public GameObject lightStick;
	public GameObject boss;
	public GameObject PS_star;
	public GameObject particleWhiteBall;
	public GameObject backGround;

	void Start () {
		Application.runInBackground = false;
		Instance = this;
		MolaMola.SetActive (true);
		BlackBG.SetActive (true);
		GameFunction.Instance.gameStatus = GameFunction.GameStatus.isPlaying;
		GameFunction.Instance.stage = 5;
		GameFunction.Instance.LoadPlayerData();
		// Player data is loaded before PassStage and MusicAmount are read, and saved afterwards so
		// CurrentStage 5 and the music floor of 10 persist.
		passStage = GameFunction.Instance.playerdata.PassStage;
		GameFunction.Instance.playerdata.CurrentStage = 5;
		musicAmount = GameFunction.Instance.playerdata.MusicAmount;
		if(musicAmount < 10){
			musicAmount = 10;
			GameFunction.Instance.playerdata.MusicAmount = musicAmount;
		}
		GameFunction.Instance.SavePlayerData();
		GetComponent<AudioSource> ().volume = GameFunction.Instance.BGMV;

		MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
		MolaMola.GetComponent<Animator>().SetBool("OrangeIdle", true);
		// Stage music starts 6 s after load, about when the first chapter's appearShow window
		// opens at gameTime 6 if nothing has paused the clock.
		GetComponent<AudioSource> ().PlayDelayed (6f);

		MolaCharacter.SetActive (false);
		OrangeCharacter.SetActive (false);
		GameFunction.Instance.talking = false;
		Dialog.SetActive (false);
		// The flag is set during the pre-fight dialog when the boss music starts, so loading the
		// scene after that point skips to the boss section. It is cleared right after use, so only
		// one load acts on it.
		if(LessonFunction.Instance.stageBossFight){
			BossFight ();
		}
		LessonFunction.Instance.stageBossFight = false;
		// Text is loaded after BossFight; the dialog first reads it at gameTime 218, so this order
		// does not affect it.
		LoadLanguageText();
	}
	void Update () {
		// Pausing stops Time.timeScale and the music. Because gameStatus is no longer isPlaying,
		// the rest of Update is skipped from this frame on.
		if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying && Input.GetKeyDown(KeyCode.Escape)){//Pause
			GameFunction.Instance.gameStatus = GameFunction.GameStatus.Pause;
			Time.timeScale=0;
			PauseBlack.SetActive(true);
			SourceFunction.Instance.enterSound();
			GetComponent<AudioSource>().Pause();
		}
		if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying){
			if(!GameFunction.Instance.talking && !bossFighting){
				gameTime += Time.deltaTime;
			}
			if(!bossFighting){
				playingchapter ();
			}
			// Each Z press or left click while talking advances dialogSchedule by one, and the
			// step blocks in playingchapter redraw for the new value.
			if(Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Mouse0)){
				if(GameFunction.Instance.talking){
					dialogSchedule ++;
				}
			}
		}
	}
	/// <summary>
	/// Called every frame while no boss fight runs. The chain uses strict bounds, so at most one
	/// chapter branch runs per frame, and a frame whose gameTime equals a boundary runs none. The
	/// blocks for dialogSchedule 48 to 58 sit after the chain and only need gameTime past 218, so
	/// they also run past chapter[4].
	/// </summary>
	public void playingchapter(){
		if(gameTime < chapter[0]){
			// Each frame from 2 to 6 s the orange state is re-entered and BlackBG faded with rate
			// -0.31; the same pair runs again at 203 to 207 s.
			if(2.0f <= gameTime && gameTime < 6.0f){
				MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
				GameFunction.Instance.FadeInOut (BlackBG,-0.31f);
			}
			if(6.0f <= gameTime && gameTime < 15.0f){
				GameFunction.Instance.appearShow(gameObject,new Vector3(-4.0f, 1.5f, 0.0f),new Vector3(4.0f, 1.5f, 0.0f),3.75f,2.7f);
			}
			// Three Blobflsch01 spawns at 10.6, 17.4 and 24.2 s, gated by monsterChapter 0, 1 and
			// 2 so they fire once each and in order.
			if(10.6f <= gameTime && monsterChapter == 0){
				Instantiate(Blobflsch01, new Vector3(2.98f, -1.77f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(17.4f <= gameTime && monsterChapter == 1){
				Instantiate(Blobflsch01, new Vector3(2.98f, 1.77f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(24.2f <= gameTime && monsterChapter == 2){
				Instantiate(Blobflsch01, new Vector3(3.12f, 0.0f, 0.0f), transform.rotation);
				monsterChapter++;
			}
		}else if(chapter[0] < gameTime && gameTime < chapter[1]){
			// monsterChapter is already 3 when gameTime passes 33, so the first pair spawns on
			// entry. Pagrus01 prefabs come in pairs from both ends of the array, 0 with 7 down to
			// 3 with 4, one pair per second from 33 to 36 s.
			if(chapter[0] <= gameTime && monsterChapter == 3){
				Instantiate(Pagrus01[0], new Vector3(6.2f, 0.0f, 0.0f), transform.rotation);
				Instantiate(Pagrus01[7], new Vector3(6.2f, 0.0f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[0] + 1.0f <= gameTime && monsterChapter == 4){
				Instantiate(Pagrus01[1], new Vector3(6.2f, 0.0f, 0.0f), transform.rotation);
				Instantiate(Pagrus01[6], new Vector3(6.2f, 0.0f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[0] + 2.0f <= gameTime && monsterChapter == 5){
				Instantiate(Pagrus01[2], new Vector3(6.2f, 0.0f, 0.0f), transform.rotation);
				Instantiate(Pagrus01[5], new Vector3(6.2f, 0.0f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[0] + 3.0f <= gameTime && monsterChapter == 6){
				Instantiate(Pagrus01[3], new Vector3(6.2f, 0.0f, 0.0f), transform.rotation);
				Instantiate(Pagrus01[4], new Vector3(6.2f, 0.0f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[0] + 8.5f <= gameTime && monsterChapter == 7){
				// One Dasyatidae00 at 41.5 s, then two more at 43.5 s above and below the centre
				// line.
				Instantiate(Dasyatidae00[0], new Vector3(9.0f, 0.0f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[0] + 10.5f <= gameTime && monsterChapter == 8){
				Instantiate(Dasyatidae00[1], new Vector3(9.0f, 1.3f, 0.0f), transform.rotation);
				Instantiate(Dasyatidae00[2], new Vector3(9.0f, -1.3f, 0.0f), transform.rotation);
				// Zeroing loopTime[0] here makes the Pagrus02 stream that opens at 45.7 s count
				// from zero.
				loopTime [0]=0.0f;
				monsterChapter++;
			}
			// From 45.7 to 48.7 s, one Pagrus02 at random x 4 to 6 and y -5.5 to -4.68 each time
			// loopTime[0] passes 0.45 s, about six in all.
			if(chapter[0] + 12.7f <= gameTime && gameTime <= chapter[0] + 15.7f){
				loopTime [0]+=Time.deltaTime;
				if(loopTime[0] > 0.45f){
					float spawnX = UnityEngine.Random.Range (4.0f,6.0f);
					float spawnY = UnityEngine.Random.Range (-5.5f,-4.68f);
					Instantiate(Pagrus02[0], new Vector3(spawnX,spawnY,0.0f), transform.rotation);
					loopTime [0]=0.0f;
				}
			}
			// From 52 s to chapter[1] - 20 = 68 s, a pair of Dasyatidae02[1] at y 3 and -3 every
			// 1.5 s. loopTime[1] has not been used before this window.
			if(chapter[0] + 19.0f <= gameTime && gameTime <= chapter[1]-20.0f){
				loopTime [1]+=Time.deltaTime;
				if(loopTime[1] > 1.5f){
					Instantiate(Dasyatidae02[1], new Vector3(9.0f, 3f, 0f), transform.rotation);
					Instantiate(Dasyatidae02[1], new Vector3(9.0f, -3f, 0f), transform.rotation);
					loopTime [1]=0.0f;
				}
			}
			// Single Blobflsch01 at 61 s.
			if(chapter[0] + 28.0f <= gameTime && monsterChapter == 9){
				Instantiate(Blobflsch01, new Vector3(3.05f, 0.0f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			// Sardine stream from 48 to 83 s: two at random heights from x -8 to -7 every 0.2 s,
			// so at most about 350 over the window.
			if(chapter[1] - 40.0f <= gameTime && gameTime <= chapter[1] - 5.0f){
				loopTime [2]+=Time.deltaTime;
				if(loopTime[2] > 0.2f){
					float spawnX = UnityEngine.Random.Range (-8.0f,-7.0f);
					float spawnY = UnityEngine.Random.Range (-3.0f,3.0f);
					Instantiate(Sardine00, new Vector3(spawnX,spawnY,0.0f), transform.rotation);

					spawnX = UnityEngine.Random.Range (-8.0f,-7.0f);
					spawnY = UnityEngine.Random.Range (-4.0f,4.0f);
					Instantiate(Sardine00, new Vector3(spawnX,spawnY,0.0f), transform.rotation);
					loopTime [2]=0.0f;
				}
			}
			// Whale[0] is enabled from 58 s; the activeInHierarchy check enables it again on any
			// later frame of this chapter where it is inactive.
			if(chapter[1] - 30.0f <= gameTime && !Whale[0].activeInHierarchy){
				Whale[0].SetActive(true);
			}
			// At 87 s the mist, bubble and fish effects turn on, and monsterChapter becomes 11,
			// the value the third chapter's first spawn waits for.
			if(chapter[1] - 1.0f <= gameTime && monsterChapter == 10){
				particleMist.SetActive(true);
				particleBubble.SetActive(true);
				PS_fish.SetActive(true);
				monsterChapter++;
			}
		}else if(chapter[1] < gameTime && gameTime < chapter[2]){
			// Two background jellyfish every 0.4 s from 88 to 96.5 s. loopTime[0] starts from
			// whatever the Pagrus02 stream left, so the first pair can come sooner than 0.4 s.
			if(chapter[1] <= gameTime && gameTime <= chapter[1] + 8.5f){
				loopTime [0]+=Time.deltaTime;
				if(loopTime[0] > 0.4f){
					float spawnX = UnityEngine.Random.Range (2f,5.55f);
					float spawnY = UnityEngine.Random.Range (-5.71f,-4.76f);
					Instantiate(JellyFish_BG[0], new Vector3(spawnX,spawnY,0.0f), transform.rotation);

					spawnX = UnityEngine.Random.Range (2f,5.55f);
					spawnY = UnityEngine.Random.Range (-5.71f,-4.76f);
					Instantiate(JellyFish_BG[0], new Vector3(spawnX,spawnY,0.0f), transform.rotation);
					loopTime [0]=0.0f;
				}
			}
			// Two JellyFish00 every 0.8 s from 89 to 95.5 s.
			if(chapter[1] + 1.0f <= gameTime && gameTime <= chapter[1] + 7.5f){
				loopTime [1]+=Time.deltaTime;
				if(loopTime[1] > 0.8f){
					float spawnX = UnityEngine.Random.Range (2f,5.55f);
					float spawnY = UnityEngine.Random.Range (-6f,-4.76f);
					Instantiate(JellyFish00[0], new Vector3(spawnX,spawnY,0.0f), transform.rotation);

					spawnX = UnityEngine.Random.Range (2f,5.55f);
					spawnY = UnityEngine.Random.Range (-6f,-4.76f);
					Instantiate(JellyFish00[0], new Vector3(spawnX,spawnY,0.0f), transform.rotation);
					loopTime [1]=0.0f;
				}
			}
			// Turtle at 100 s. Turning off PS_fish emission stops new fish particles but does not
			// remove those already out.
			if(chapter[1] + 12.0f <= gameTime && monsterChapter == 11){
				Instantiate(Turtle00[0], new Vector3(1.68f, 5.09f, 0.0f), transform.rotation);
				monsterChapter++;
				ParticleSystem.EmissionModule em = PS_fish.GetComponent<ParticleSystem>().emission;
				em.enabled = false;
			}
			if(chapter[1] + 15.0f <= gameTime && monsterChapter == 12){
				// Four SeaStar00[0] from 103 to 104.5 s, half a second apart, set as a diamond
				// around (4.57, -4.3); the SeaStar00[1] group at 116.6 to 118.1 s mirrors it
				// above.
				Instantiate(SeaStar00[0], new Vector3(4.57f, -3.3f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[1] + 15.5f <= gameTime && monsterChapter == 13){
				Instantiate(SeaStar00[0], new Vector3(5.57f, -4.3f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[1] + 16.0f <= gameTime && monsterChapter == 14){
				Instantiate(SeaStar00[0], new Vector3(3.57f, -4.3f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[1] + 16.5f <= gameTime && monsterChapter == 15){
				Instantiate(SeaStar00[0], new Vector3(4.57f, -5.3f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			// dialogSchedule serves as a once-only flag here: at 108 s it goes from 0 to 1, so
			// this Blobflsch01 spawns once while monsterChapter stays 16 until 113.6 s. The fourth
			// chapter sets dialogSchedule back to 0 before the dialog.
			if(chapter[1] + 20.0f <= gameTime && monsterChapter == 16 && dialogSchedule == 0){
				Instantiate(Blobflsch01, new Vector3(3.12f, 0.0f, 0.0f), transform.rotation);
				dialogSchedule++;
			}
			if(chapter[1] + 25.6f <= gameTime && monsterChapter == 16){
				Instantiate(Turtle00[1], new Vector3(1.68f, -5.09f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[1] + 28.6f <= gameTime && monsterChapter == 17){
				Instantiate(SeaStar00[1], new Vector3(4.57f, 3.3f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[1] + 29.1f <= gameTime && monsterChapter == 18){
				Instantiate(SeaStar00[1], new Vector3(5.57f, 4.3f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[1] + 29.6f <= gameTime && monsterChapter == 19){
				Instantiate(SeaStar00[1], new Vector3(3.57f, 4.3f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[1] + 30.1f <= gameTime && monsterChapter == 20){
				Instantiate(SeaStar00[1], new Vector3(4.57f, 5.3f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[1] + 34.0f <= gameTime && monsterChapter == 21){
				// SeaStar01 at 122 s.
				Instantiate(SeaStar01, new Vector3(2.0f, 0.0f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[1] + 42.0f <= gameTime && monsterChapter == 22){
				// Pagrus03 pair at 130 s at y 1.2 and -1.2.
				Instantiate(Pagrus03, new Vector3(6.6f, 1.2f, 0.0f), transform.rotation);
				Instantiate(Pagrus03, new Vector3(6.6f, -1.2f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[1] + 48.0f <= gameTime && monsterChapter == 23){
				// SeaStar02 at 136 s; monsterChapter then jumps to 30, the first value the next
				// chapter checks.
				Instantiate(SeaStar02, new Vector3(0.0f, 0.0f, 0.0f), transform.rotation);
				monsterChapter = 30;
			}
		}else if(chapter[2] < gameTime && gameTime < chapter[3]){
			// Dense sardine burst from 143 to 145 s: two every 0.1 s.
			if(chapter[2] <= gameTime && gameTime <= chapter[2] + 2.0f){
				loopTime [0]+=Time.deltaTime;
				if(loopTime[0] > 0.1f){
					float spawnX = UnityEngine.Random.Range (-8.0f,-7.0f);
					float spawnY = UnityEngine.Random.Range (-2.8f,2.8f);
					Instantiate(Sardine00, new Vector3(spawnX,spawnY,0.0f), transform.rotation);

					spawnX = UnityEngine.Random.Range (-8.0f,-7.0f);
					spawnY = UnityEngine.Random.Range (-4.0f,4.0f);
					Instantiate(Sardine00, new Vector3(spawnX,spawnY,0.0f), transform.rotation);
					loopTime [0]=0.0f;
				}
			}
			// Eight SeaStar03 from the left from 147.5 to 153.3 s, alternating below and above and
			// closing on the centre line (y 2.7, 2.0, 1.4, 0.8 with both signs).
			if(chapter[2] + 4.5f <= gameTime && monsterChapter == 30){
				Instantiate(SeaStar03, new Vector3(-7.0f, -2.7f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[2] + 5.2f <= gameTime && monsterChapter == 31){
				Instantiate(SeaStar03, new Vector3(-7.0f, 2.7f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[2] + 6.2f <= gameTime && monsterChapter == 32){
				Instantiate(SeaStar03, new Vector3(-7.2f, -2.0f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[2] + 6.9f <= gameTime && monsterChapter == 33){
				Instantiate(SeaStar03, new Vector3(-7.2f, 2.0f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[2] + 7.9f <= gameTime && monsterChapter == 34){
				Instantiate(SeaStar03, new Vector3(-7.4f, -1.4f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[2] + 8.6f <= gameTime && monsterChapter == 35){
				Instantiate(SeaStar03, new Vector3(-7.4f, 1.4f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[2] + 9.6f <= gameTime && monsterChapter == 36){
				Instantiate(SeaStar03, new Vector3(-7.6f, -0.8f, 0.0f), transform.rotation);
				monsterChapter++;
			}
			if(chapter[2] + 10.3f <= gameTime && monsterChapter == 37){
				Instantiate(SeaStar03, new Vector3(-7.6f, 0.8f, 0.0f), transform.rotation);
				monsterChapter++;
				// All four slots are zeroed so the squid timers below start clean. The increment
				// just above is overwritten by 59, the value the Whale[1] step waits for.
				loopTime [0] = 0.0f;
				loopTime [1] = 0.0f;
				loopTime [2] = 0.0f;
				loopTime [3] = 0.0f;
				monsterChapter = 59;
			}
			// Four squid lanes at x 4.5, 1.5, -1.5 and -4.5 start at 155, 156, 157 and 158 s and
			// all end at 168 s. Each lane fires once its slot passes 4 s, so the first squid
			// appears a little after 159 s and each lane spawns two or three.
			if(chapter[2] + 12.0f <= gameTime && gameTime <= chapter[2] + 25.0f){
				loopTime [0]+=Time.deltaTime;
				if(loopTime[0] > 4.0f){
					Instantiate(Squid00, new Vector3(4.5f, -5.2f, 0.0f), Quaternion.Euler(0.0f, 0.0f, -10.0f));
					loopTime [0]=0.0f;
				}
			}
			if(chapter[2] + 13.0f <= gameTime && gameTime <= chapter[2] + 25.0f){
				loopTime [1]+=Time.deltaTime;
				if(loopTime[1] > 4.0f){
					Instantiate(Squid00, new Vector3(1.5f, -5.2f, 0.0f), Quaternion.Euler(0.0f, 0.0f, -10.0f));
					loopTime [1]=0.0f;
				}
			}
			if(chapter[2] + 14.0f <= gameTime && gameTime <= chapter[2] + 25.0f){
				loopTime [2]+=Time.deltaTime;
				if(loopTime[2] > 4.0f){
					Instantiate(Squid00, new Vector3(-1.5f, -5.2f, 0.0f), Quaternion.Euler(0.0f, 0.0f, -10.0f));
					loopTime [2]=0.0f;
				}
			}
			if(chapter[2] + 15.0f <= gameTime && gameTime <= chapter[2] + 25.0f){
				loopTime [3]+=Time.deltaTime;
				if(loopTime[3] > 4.0f){
					Instantiate(Squid00, new Vector3(-4.5f, -5.2f, 0.0f), Quaternion.Euler(0.0f, 0.0f, -10.0f));
					loopTime [3]=0.0f;
				}
			}
			// Whale[1] is enabled at 184 s, moving monsterChapter to 60.
			if(chapter[2] + 41.0f <= gameTime && monsterChapter == 59){
				Whale[1].SetActive(true);
				monsterChapter++;
			}
		}else if(chapter[3] < gameTime && gameTime < chapter[4]){
			// At 202 s the effects turn off, enemies are cleared, and dialogSchedule is reset to 0
			// so the dialog opener below can fire.
			if(chapter[3] + 5.0f <= gameTime && monsterChapter == 60){
				particleMist.SetActive(false);
				particleBubble.SetActive(false);
				GameFunction.Instance.ClearEnemy ();
				dialogSchedule = 0;
				monsterChapter++;
			}
			// Fades BlackBG each frame from 203 to 207 s while its alpha is above zero. After
			// BossFight sets the alpha to 1, this brings the scene back into view.
			if(chapter[3] + 6.0f <= gameTime && gameTime <= chapter[3] + 10.0f && BlackBG.GetComponent<SpriteRenderer> ().color.a > 0.0f){
				MolaControl.Instance.ToState(MolaControl.Instance.molaOrangeState);
				GameFunction.Instance.FadeInOut (BlackBG,-0.31f);
			}
			// At 209 s the boss shows, enemies are cleared again, and the boss's spelling value is
			// set to 3.
			if(chapter[3] + 12.0f <= gameTime && monsterChapter == 61){
				BossShow.SetActive(true);
				monsterChapter++;
				GameFunction.Instance.ClearEnemy ();
				boss.GetComponent<S5BossFunction>().spelling = 3.0f;
			}
			if(chapter[3] + 21.0f <= gameTime){
				if(!GameFunction.Instance.talking && dialogSchedule == 0){
					GameFunction.Instance.talking = true;
					Dialog.SetActive (true);
					BossCharacter.SetActive (true);
					bossSayUp (BossCharacter);
					BossCharacter.GetComponent<SpriteRenderer> ().sprite = bossEmotion[0];
					textBox.text =  languageText[0];
				}
				lightStick.SetActive (true);
				lightStick.transform.position = Vector3.Lerp(lightStick.transform.position,new Vector3(0f,-3.0f,0f),2*Time.deltaTime);
			}
			// Steps 1 to 10 rerun every frame while dialogSchedule holds, so text and portrait
			// settings are reapplied constantly and bossSayUp and bossSayDown act as per-frame
			// slides.
			if(chapter[3] + 21.0f <= gameTime && dialogSchedule == 1){
				textBox.text =  languageText[1];
			}
			if(chapter[3] + 21.0f <= gameTime && dialogSchedule == 2){
				OrangeCharacter.SetActive (true);
				bossSayDown (BossCharacter);
				OrangeCharacterFunction.Instance.SetSayUp();
				OrangeCharacterFunction.Instance.SetBrowSmile();
				OrangeCharacterFunction.Instance.SetEyeHappy();
				OrangeCharacterFunction.Instance.SetMouthHappy();
				OrangeCharacterFunction.Instance.SetEmoteHappy(true);
				textBox.text =  languageText[2];
				// The sign of the dialog box's x scale flips it between speakers: +40 when Orange
				// or Mola speaks, -40 when the boss does.
				dialogBox.transform.localScale = new Vector3 (40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
			}
			if(chapter[3] + 21.0f < gameTime && dialogSchedule == 3){
				bossSayUp (BossCharacter);
				BossCharacter.GetComponent<SpriteRenderer> ().sprite = bossEmotion[1];
				OrangeCharacterFunction.Instance.SetSayDown();
				OrangeCharacterFunction.Instance.SetEmoteHappy(false);
				textBox.text =  languageText[3];
				dialogBox.transform.localScale = new Vector3 (-40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
			}
			if(chapter[3] + 21.0f < gameTime && dialogSchedule == 4){
				bossSayDown (BossCharacter);
				OrangeCharacterFunction.Instance.SetSayUp();
				textBox.text =  languageText[4];
				OrangeCharacterFunction.Instance.SetBrowUnhappy();
				OrangeCharacterFunction.Instance.SetEyeMimi();
				OrangeCharacterFunction.Instance.SetMouthHappy();
				OrangeCharacterFunction.Instance.SetEmoteQuest(true);
				dialogBox.transform.localScale = new Vector3 (40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
			}
			if(chapter[3] + 21.0f < gameTime && dialogSchedule == 5){
				bossSayUp (BossCharacter);
				BossCharacter.GetComponent<SpriteRenderer> ().sprite = bossEmotion[2];
				OrangeCharacterFunction.Instance.SetSayDown();
				OrangeCharacterFunction.Instance.SetEmoteQuest(false);
				textBox.text =  languageText[5];
				dialogBox.transform.localScale = new Vector3 (-40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
			}
			if(chapter[3] + 21.0f < gameTime && dialogSchedule == 6){
				bossSayDown (BossCharacter);
				OrangeCharacterFunction.Instance.SetSayUp();
				textBox.text =  languageText[6];
				OrangeCharacterFunction.Instance.SetBrowSmile();
				OrangeCharacterFunction.Instance.SetEyeNormal();
				OrangeCharacterFunction.Instance.SetMouthO();
				OrangeCharacterFunction.Instance.SetEmoteExclamation(true);
				dialogBox.transform.localScale = new Vector3 (40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
			}
			if(chapter[3] + 21.0f < gameTime && dialogSchedule == 7){
				bossSayUp (BossCharacter);
				BossCharacter.GetComponent<SpriteRenderer> ().sprite = bossEmotion[3];
				OrangeCharacterFunction.Instance.SetSayDown();
				OrangeCharacterFunction.Instance.SetEmoteExclamation(false);
				textBox.text =  languageText[7];
				dialogBox.transform.localScale = new Vector3 (-40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
				// The clip check makes the music switch happen once even though this block repeats
				// each frame. It also sets stageBossFight so a reload resumes at the boss, and
				// raises the music count to 11, saving only when it grows.
				if(GetComponent<AudioSource> ().clip == stageBGM){
					LessonFunction.Instance.stageBossFight = true;
					GetComponent<AudioSource> ().clip = stageBossBGM;
					GetComponent<AudioSource> ().Play();
					if(musicAmount < 11){
						musicAmount = 11;
						GameFunction.Instance.playerdata.MusicAmount = musicAmount;
						GameFunction.Instance.SavePlayerData();
					}
				}
			}
			if(chapter[3] + 21.0f < gameTime && dialogSchedule == 8){
				bossSayUp (BossCharacter);
				BossCharacter.GetComponent<SpriteRenderer> ().sprite = bossEmotion[0];
				OrangeCharacterFunction.Instance.SetSayDown();
				textBox.text =  languageText[8];
				dialogBox.transform.localScale = new Vector3 (-40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
			}
			if(chapter[3] + 21.0f < gameTime && dialogSchedule == 9){
				bossSayDown (BossCharacter);
				MolaCharacter.SetActive (true);
				OrangeCharacterFunction.Instance.SetSayDown();
				MolaCharacterFunction.Instance.SetSayUp();
				textBox.text =  languageText[9];
				dialogBox.transform.localScale = new Vector3 (40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
			}
			if(chapter[3] + 21.0f < gameTime && dialogSchedule == 10){
				// Step 10 ends the dialog and starts the fight. The boss gets the Boss tag,
				// portraits are hidden, talking ends, and bossFighting stops the clock and this
				// method. dialogSchedule moves to 11 so the step does not repeat.
				boss.tag = "Boss";
				MolaCharacter.SetActive (false);
				OrangeCharacter.SetActive (false);
				BossCharacter.SetActive (false);
				bossSayDown (BossCharacter);
				OrangeCharacterFunction.Instance.SetSayDown();
				MolaCharacterFunction.Instance.SetSayDown();
				GameFunction.Instance.talking = false;
				Dialog.SetActive (false);
				bossFighting = true;
				PS_star.SetActive (true);
				ParticleSystem.EmissionModule em = particleWhiteBall.GetComponent<ParticleSystem>().emission;
				em.enabled = false;
				dialogSchedule++;
			}
		}
		// On reaching 48, dialogSchedule moves to 49 at once so only one Invoke is queued, and
		// dialogScheduleAdd raises it to 50 four seconds later. This check has no gameTime
		// condition, and Update calls this method only while bossFighting is false.
		if(dialogSchedule == 48){
			dialogSchedule++;
			Invoke ("dialogScheduleAdd", 4.0f);
		}
		if(chapter[3] + 21.0f < gameTime && dialogSchedule == 50){
			GameFunction.Instance.talking = true;
			Dialog.SetActive (true);
			bossSayDown (BossCharacter);
			BossCharacter.SetActive (false);
			MolaCharacter.SetActive (false);
			OrangeCharacter.SetActive (true);
			OrangeCharacterFunction.Instance.SetSayUp();
			MolaCharacterFunction.Instance.SetSayDown();
			OrangeCharacterFunction.Instance.SetBrowUnhappy();
			OrangeCharacterFunction.Instance.SetEyeHappy();
			OrangeCharacterFunction.Instance.SetMouthHappy();
			OrangeCharacterFunction.Instance.SetEmoteAwkward(true);
			textBox.text =  languageText[10];
			dialogBox.transform.localScale = new Vector3 (40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
		}
		if(chapter[3] + 21.0f < gameTime && dialogSchedule == 51){
			bossSayUp (BossCharacter);
			BossCharacter.SetActive (true);
			BossCharacter.GetComponent<SpriteRenderer> ().sprite = bossEmotion[4];
			OrangeCharacterFunction.Instance.SetSayDown();
			OrangeCharacterFunction.Instance.SetEmoteAwkward(false);
			textBox.text =  languageText[11];
			dialogBox.transform.localScale = new Vector3 (-40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
		}
		if(chapter[3] + 21.0f < gameTime && dialogSchedule == 52){
			bossSayUp (BossCharacter);
			BossCharacter.GetComponent<SpriteRenderer> ().sprite = bossEmotion[4];
			textBox.text =  languageText[12];
			dialogBox.transform.localScale = new Vector3 (-40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
		}
		if(chapter[3] + 21.0f < gameTime && dialogSchedule == 53){
			bossSayDown (BossCharacter);
			OrangeCharacterFunction.Instance.SetSayUp();
			OrangeCharacterFunction.Instance.SetBrowSmile();
			OrangeCharacterFunction.Instance.SetEyeMimi();
			OrangeCharacterFunction.Instance.SetMouthHappy();
			textBox.text =  languageText[13];
			dialogBox.transform.localScale = new Vector3 (40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
		}
		if(chapter[3] + 21.0f < gameTime && dialogSchedule == 54){
			bossSayUp (BossCharacter);
			BossCharacter.GetComponent<SpriteRenderer> ().sprite = bossEmotion[5];
			OrangeCharacterFunction.Instance.SetSayDown();
			textBox.text =  languageText[14];
			dialogBox.transform.localScale = new Vector3 (-40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
		}
		if(chapter[3] + 21.0f < gameTime && dialogSchedule == 55){
			bossSayUp (BossCharacter);
			BossCharacter.GetComponent<SpriteRenderer> ().sprite = bossEmotion[5];
			OrangeCharacterFunction.Instance.SetSayDown();
			textBox.text =  languageText[15];
			dialogBox.transform.localScale = new Vector3 (-40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
		}
		if(chapter[3] + 21.0f < gameTime && dialogSchedule == 56){
			bossSayDown (BossCharacter);
			MolaCharacter.SetActive (true);
			OrangeCharacterFunction.Instance.SetSayDown();
			MolaCharacterFunction.Instance.SetSayUp();
			textBox.text =  languageText[16];
			dialogBox.transform.localScale = new Vector3 (40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
		}
		// Step 57 closes the dialog and moves to 58 in the same frame, so it runs once.
		if(chapter[3] + 21.0f < gameTime && dialogSchedule == 57){
			Dialog.SetActive (false);
			GameFunction.Instance.talking = false;
			BossCharacter.SetActive (false);
			bossSayDown (BossCharacter);
			MolaCharacter.SetActive (false);
			OrangeCharacter.SetActive (false);
			OrangeCharacterFunction.Instance.SetSayDown();
			MolaCharacterFunction.Instance.SetSayDown();
			dialogBox.transform.localScale = new Vector3 (40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
			dialogSchedule++;
		}
		// Nothing here moves dialogSchedule past 58, so this block repeats every frame. Each frame
		// it lowers the volume by 0.4% of BGMV and saves hearts and stars; NextStage is queued
		// once, 5 s later.
		if(chapter[3] + 21.0f < gameTime && dialogSchedule == 58){
			// The positive rate here is the opposite of the -0.31 used for the opening fades.
			GameFunction.Instance.FadeInOut (BlackBG,0.31f);
			GetComponent<AudioSource >().volume -= GameFunction.Instance.BGMV * 0.004f;
			GameFunction.Instance.playerdata.HeartAmount = MolaControl.Instance.heartAmount;
			GameFunction.Instance.playerdata.StarAmount = MolaControl.Instance.starAmount;
			GameFunction.Instance.SavePlayerData();
			if(!IsInvoking ("NextStage")){
				Invoke ("NextStage", 5.0f);
			}
		}
	}
	/// <summary>
	/// Marks the boss as the speaker. It moves the boss at most 0.2 units per call toward (3.5,
	/// -1), restores full colour and turns the dialog box to the boss side. From the listener spot
	/// (4.1, -1.6), about 0.85 units away, it arrives in five frames.
	/// </summary>
	void bossSayUp(GameObject gobj){
		Vector3 targetPos = new Vector3 (3.5F, -1F, 0.0f);
		gobj.transform.position = Vector3.MoveTowards (gobj.transform.position, targetPos, 0.2f);
		gobj.GetComponent<SpriteRenderer> ().color = new Vector4 (1.0f, 1.0f, 1.0f, 1.0f);
		dialogBox.transform.localScale = new Vector3 (-40.0f,dialogBox.transform.localScale.y,dialogBox.transform.localScale.z);
	}
	/// <summary>
	/// Moves the boss back toward the listener spot (4.1, -1.6) at up to 0.4 units per call, three
	/// frames for the 0.85 gap, and dims it to half-bright grey. It leaves the dialog box as it is.
	/// </summary>
	void bossSayDown(GameObject gobj){
		Vector3 targetPos = new Vector3 (4.1F, -1.6F, 0.0f);
		gobj.transform.position = Vector3.MoveTowards (gobj.transform.position, targetPos, 0.4f);
		gobj.GetComponent<SpriteRenderer> ().color = new Vector4 (0.5f, 0.5f, 0.5f, 1.0f);
	}
	/// <summary>
	/// Target of the string Invoke in playingchapter, so it must keep this name.
	/// </summary>
	void dialogScheduleAdd(){
		dialogSchedule++;
	}
	/// <summary>
	/// Jumps a reloaded stage to the boss section. BlackBG goes fully opaque, gameTime is set to
	/// chapter[3] + 5.5 = 202.5 s, and monsterChapter 61 skips the 202 s clean-up step, so the next
	/// frames run the fade at 203 to 207 s, show the boss at 209 s and open the dialog at 218 s.
	/// The background is placed at a fixed position and its moveXYSpeed component removed.
	/// </summary>
	void BossFight(){
		BlackBG.GetComponent<SpriteRenderer> ().color = new Vector4 (1.0f, 1.0f, 1.0f, 1.0f);
		gameTime = chapter [3] + 5.5f;
		dialogSchedule = 0;
		monsterChapter = 61;
		particleWhiteBall.GetComponent<BG5particle>().time=209.0f;
		backGround.transform.position = new Vector3 (0f, -9.698584f, 0f);
		Destroy (backGround.GetComponent<moveXYSpeed> ());
	}
	/// <summary>
	/// Sets the status to isTitle before loading TitleScene.
	/// </summary>
	void Restart(){
		GameFunction.Instance.gameStatus = GameFunction.GameStatus.isTitle;
		SceneManager.LoadScene ("TitleScene");
	}
	/// <summary>
	/// Queued 5 s after the closing sequence begins. It clears the boss-resume flag, raises the
	/// saved PassStage to 6 only when the copy read in Start is lower, unlocks the stage
	/// achievement, then loads Stage6.
	/// </summary>
	void NextStage(){
		LessonFunction.Instance.stageBossFight = false;
		if(passStage < 6){
			GameFunction.Instance.playerdata.PassStage = 6;
			GameFunction.Instance.SavePlayerData();
		}

		GameFunction.Instance.UnlockAchievement("Stage5_completed");

		SceneManager.LoadScene ("Stage6");
	}
	/// <summary>
	/// Fills languageText for curLanInt 1, 2 and 3, and uses the English set for any other value.
	/// Every case writes all 17 entries, so each dialog index has a line whatever the language.
	/// Entries 9 and 16 are spoken by the Mola portrait at steps 9 and 56.
	/// </summary>
	void LoadLanguageText(){
		switch(GameFunction.Instance.curLanInt){
		case 1:
			languageText [0] = "耶咿～\n深海偶像小蓓蕾的演出要開幕囉！";
			languageText [1] = "準備好你們的歡呼了嗎？";
			languageText [2] = "沒想到大海茫茫裡也能聽演唱會呢";
			languageText [3] = "啊啦～\n有請第一位觀眾來當我們今天的協力助手囉";
			languageText [4] = "協力助手？";
			languageText [5] = "來吧！讓我們攜手表演一場精采絕倫的舞台劇吧";
			languageText [6] = "等等...劇本台詞我都還沒記好......";
			languageText [7] = "劇本？沒有這種東西唷～";
			languageText [8] = "在我的舞台上 都是貨真價實的即興演出！";
			languageText [9] = "啵啵啵";
			languageText [10] = "...還真是場驚心動魄的表演呢";
			languageText [11] = "謝謝你們啦 這次的表演我跳得非常盡興 :D";
			languageText [12] = "希望下次還有同台演出的機會";
			languageText [13] = "難不成其實我有當偶像的潛力？";
			languageText [14] = "那麼 為了以表感謝之情......";
			languageText [15] = "我以鯨式謝幕來回禮你們吧！";
			languageText [16] = "啵啵啵";
			break;
		case 2:
			languageText [0] = "耶咿～\n深海偶像小蓓蕾的演出要开幕啰！";
			languageText [1] = "准备好你们的欢呼了吗？";
			languageText [2] = "没想到大海茫茫里也能听演唱会呢";
			languageText [3] = "啊啦～\n有请第一位观众来当我们今天的协力助手啰";
			languageText [4] = "协力助手？";
			languageText [5] = "来吧！让我们携手表演一场精采绝伦的舞台剧吧";
			languageText [6] = "等等...剧本台词我都还没记好......";
			languageText [7] = "剧本？没有这种东西唷～";
			languageText [8] = "在我的舞台上 都是货真价实的即兴演出！";
			languageText [9] = "啵啵啵";
			languageText [10] = "...还真是场惊心动魄的表演呢";
			languageText [11] = "谢谢你们啦 这次的表演我跳得非常尽兴 :D";
			languageText [12] = "希望下次还有同台演出的机会";
			languageText [13] = "难不成其实我有当偶像的潜力？";
			languageText [14] = "那么 为了以表感谢之情......";
			languageText [15] = "我以鲸式谢幕来回礼你们吧！";
			languageText [16] = "啵啵啵";
			break;
		case 3:
			languageText [0] = "やった～\n深海アイドル・リトルバッランのステージがまもなく始まるよ！";
			languageText [1] = "みんな、準備はできた？盛大に歓声をあげてね！";
			languageText [2] = "まさか広い海の中でコンサートを楽しめるなんてね。";
			languageText [3] = "あら～\n今日は最初の観客に、協力アシスタントをお願いするよ！";
			languageText [4] = "協力アシスタント？";
			languageText [5] = "さあ、一緒に手を取り合って、素晴らしい舞台劇を演じよう！";
			languageText [6] = "ちょ、ちょっと待って…台本のセリフまだ覚えてないんだけど……";
			languageText [7] = "台本？そんなものはないよ～";
			languageText [8] = "私のステージでは、すべて本物の即興パフォーマンスなの！";
			languageText [9] = "ポポポ";
			languageText [10] = "…本当にハラハラドキドキの演技だったね。";
			languageText [11] = "ありがとう！今回のパフォーマンス、全力で楽しめたよ :D";
			languageText [12] = "また次回、一緒に共演する機会があるといいな。";
			languageText [13] = "もしかして、私にアイドルの才能があるんじゃない？";
			languageText [14] = "それじゃあ、お礼として……";
			languageText [15] = "クジラ式のフィナーレで感謝を伝えるよ！";
			languageText [16] = "ポポポ";
			break;
		default:
			languageText [0] = "Yay~\nThe performance of the deep-sea idol, Little Balaen, is about to begin!";
			languageText [1] = "Are you ready to cheer?";
			languageText [2] = "Who would've thought you could attend a concert in the vast ocean?";
			languageText [3] = "Oh my~\nLet's welcome our first audience member to be today's special assistant!";
			languageText [4] = "Special assistant?";
			languageText [5] = "Come on! Let's perform an unforgettable stage play together!";
			languageText [6] = "Wait... I haven't even memorized the script yet...";
			languageText [7] = "Script? There's no such thing~";
			languageText [8] = "On my stage, it's all about authentic, unscripted improvisation!";
			languageText [9] = "Pop Pop";
			languageText [10] = "...That was truly a heart-pounding performance.";
			languageText [11] = "Thank you all! I had an absolute blast dancing in this performance :D";
			languageText [12] = "I hope we get another chance to perform together!";
			languageText [13] = "Could it be that I actually have idol potential?";
			languageText [14] = "Well then, to show my gratitude...";
			languageText [15] = "I'll give you all a whale-style curtain call!";
			languageText [16] = "Pop Pop";
			break;
		}
	}
}
