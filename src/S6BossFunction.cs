/*
 * Runs a nine-phase boss fight in which FixedUpdate calls one attack method per value of skill.
 * Player bullets lower bossHp in OnTriggerStay2D, and phase eight's HP drains by itself. When
 * bossHp hits zero the boss drops items, hides one phase star, increments skill, clears the shared
 * timer and counter arrays, and uses Invoke to run the next phase's setting method two seconds
 * later. The boss moves by moving its parent transform, mostly through moveAction easing toward
 * moveToX and moveToY. afterDash and returnAction handle the dash sequences, switching the tag
 * between Boss, which can be damaged, and foreGround, which cannot. Breaking phase nine leads to
 * skill 10, a slow-motion death that ends in Dead.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class S6BossFunction : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so other scripts can reach the boss through it only after this
    /// component's Start has run.
    /// </summary>
    public static S6BossFunction Instance;

    /// <summary>
    /// Portrait prefab, instantiated at (5.1, 3.38) by the setting methods of the spell phases.
    /// </summary>
    public GameObject Tachie;
    /// <summary>
    /// Turned on by the spell setting methods and off at most phase breaks and in Dead.
    /// </summary>
    public GameObject BlackBG;
    public GameObject BossBG;
    /// <summary>
    /// Hidden in Start until skill1Setting enables it, then refilled from bossHp / bossMaxHp on
    /// every fight step.
    /// </summary>
    public Image Hpbar;//side image
    /// <summary>
    /// Both values are overwritten by setBossHp at each phase start. bossHp then drops by one per
    /// bullet contact, or by one per physics step during the phase eight countdown.
    /// </summary>
    public int bossMaxHp = 1000;
    public int bossHp = 1000;
    /// <summary>
    /// Current phase. 0 is a one-step setup, 1 to 9 choose an attack method in FixedUpdate, and 10
    /// is the death sequence. It only goes up, and only on a phase break.
    /// </summary>
    public int skill;//process

    /// <summary>
    /// Stars are hidden through skillStar[skillAmount - skill], so breaking phase 1 hides index 8
    /// (the lowest star) and breaking phase 9 hides index 0 (the top star).
    /// </summary>
    private int skillAmount = 9;//定義Boss有幾個技
    /// <summary>
    /// Filled from the object pool in the skill 0 step and never refilled.
    /// </summary>
    private GameObject[] skillStar = new GameObject[9];
    public GameObject skillStarPic;//定義技的星

    /// <summary>
    /// skill9_2 indexes this by emitter arm 0 to 3 to recolour each arm's bullets.
    /// </summary>
    public Sprite[] bulletColor = new Sprite[5];//subbullet顏色
    //genarated bullet
    public GameObject bulletBalck;
    public GameObject bulletWhite;
    public GameObject bulletBlue;
    public GameObject bulletAzure;
    public GameObject bulletFeather;
    public GameObject laser;

    public GameObject cautionLine;
    public GameObject dyingWhiteBall;
    public GameObject clearAirCenter;
    /// <summary>
    /// Index 0 is spawned at the origin after a dash by afterDash. Index 1 is spawned at the boss
    /// by attackEF and skill9Setting.
    /// </summary>
    public GameObject[] PS_feather = new GameObject[3];
    //Bullet Shoter
    //skill_01
    public GameObject skill01Shoter;
    public GameObject skill01Shoter01;
    //skill_02
    public GameObject[] skill02Shoter = new GameObject[4];
    //skill_03
    public GameObject[] skill03Shoter = new GameObject[3];
    //skill_04
    public GameObject[] skill04Shoter = new GameObject[4];
    //skill_05
    public GameObject[] skill05Shoter = new GameObject[1];
    //skill_06
    public GameObject[] skill06Shoter = new GameObject[5];
    /// <summary>
    /// Played together at the start of each skill7 wind-up.
    /// </summary>
    public GameObject focusPS;
    public GameObject burnPS;
    //skill_07
    public GameObject skill07Shoter;
    //skill_08
    public GameObject[] skill08Dasher = new GameObject[2];
    public GameObject[] skill08feather = new GameObject[1];
    /// <summary>
    /// Shows the phase eight countdown as bossHp / 100. afterDash turns it on and the countdown's
    /// end in skill8 turns it off.
    /// </summary>
    public Text timeText;
    //skill_09
    public GameObject[] skill09bullet = new GameObject[4];

    /// <summary>
    /// Found by object name in Start. Used as the aiming target for shots, and pushed to the right
    /// during the later parts of skill4.
    /// </summary>
    private GameObject playerTarget;
    /// <summary>
    /// The boss is moved by writing parent.transform.position, never its own transform. Its own
    /// position follows because it is a child of this object.
    /// </summary>
    private GameObject parent;
    /// <summary>
    /// Holds the most recently spawned object. skill4 keeps reading it over many frames to steer
    /// the object it threw, so any other spawn in that window would change what gets steered.
    /// </summary>
    private GameObject clone;
    /// <summary>
    /// Scratch state shared by every phase, with a different meaning in each. loopTime holds timers
    /// and loopShot holds step counters or toggles. Phase breaks set them back to zero, and the
    /// phase five break sets the timers to Time.time instead.
    /// </summary>
    private float[] loopTime = new float[3];//genarate time loop
    private int[] loopShot = new int[3];//genarate order loop
    /// <summary>
    /// Also per-phase scratch. For example, speed[0] is the volley interval in skill8 and skill9_2,
    /// and speed[1] is the spin step in degrees in skill9_2.
    /// </summary>
    private float[] speed = new float[3];
    private float[] angle = new float[3];
    private float[] length = new float[3];
    /// <summary>
    /// Target point that moveAction eases the parent toward. Phases move the boss by rewriting this
    /// pair rather than the position itself.
    /// </summary>
    private float moveToX = 2.6f;//move animation
    private Vector3 targetPos;
    /// <summary>
    /// Seconds left of the attack animation. FixedUpdate counts it down and holds the Animator's
    /// attack bool while it is positive, and moveAction keeps back and forward off during that
    /// time.
    /// </summary>
    public float spelling;
    /// <summary>
    /// Set to 2.5 by afterDash. returnAction counts it down and uses its sign to choose between the
    /// post-dash state and the normal state.
    /// </summary>
    private float returnTime;
    /// <summary>
    /// Set to 0.1 on each hit and decayed in FixedUpdate. NoHurts keeps the red flash looping while
    /// it is above zero.
    /// </summary>
    private float hurtTime;
    private float moveToY;
    /// <summary>
    /// Timer for randomMove. returnAction only pulls the boss back while it is zero or less, and
    /// phase breaks set it to zero.
    /// </summary>
    private float moveLoopTime;


    /// <summary>
    /// Hides the HP bar, caches the player and the parent, and clears the first three slots of the
    /// loop arrays. speed and length are left untouched here.
    /// </summary>
    void Start ()
	{
	    Instance = this;
	    Hpbar.enabled = false;
        // Looked up by object name. If no object with that name exists, playerTarget stays null
        // and aiming code that reads its position would throw.
        playerTarget = GameObject.Find("MolaPlayer");
        // Throws if the boss has no parent, because every movement path goes through this object.
        parent = transform.parent.gameObject;
      


        for (int i = 0; i < 3; i++)
	    {
	        loopShot[i] = 0;
	        loopTime[i] = 0;
            angle[i] = 0;
	    }
	}
    void Update()
    {

        

    }
    /// <summary>
    /// The fight runs on the physics step. Time.deltaTime read inside FixedUpdate is the fixed
    /// step, so all timers, fightingTime and the phase eight countdown advance per physics step.
    /// </summary>
    private void FixedUpdate()
    {
        // Stops everything, including the attack-animation countdown, whenever the game is not in
        // its playing state.
        if (GameFunction.Instance.gameStatus != GameFunction.GameStatus.isPlaying)
            return;
        
            // Only the phase logic and the HP bar depend on bossFighting. The spelling countdown
            // after this block runs either way.
            if (Stage6Function.Instance.bossFighting)
            {
                // Time since the current phase began. Each phase break sets it back to 0, and
                // skill7 rewinds it to loop its pattern.
                fightingTime += Time.deltaTime;
              
                // Clamp01 stops hurtTime at 0, so it reaches zero 0.1 s after the last hit and the
                // NoHurts loop ends.
                hurtTime = Mathf.Clamp01(hurtTime - Time.deltaTime);

                // Exactly one phase method runs per physics step. The phase changes only when
                // OnTriggerStay2D or skill8 increments skill.
                switch (skill)
                {
                    // Runs for a single step. It starts phase one, lays out nine stars at x 5.8
                    // from y 3.4 down to 0.2 in 0.4 steps, tags the boss Boss so bullets can hurt
                    // it, and moves on to skill 1.
                    case 0:
                        skill1Setting();

                        for (int j = 0; j < skillAmount; j++)
                        {
                            skillStar[j] = objPool.GetInstance().GetObj(skillStarPic
                                , new Vector3(5.8f, 3.4f - j * 0.4f, 0), Quaternion.Euler(0, 0, 0));
                        }
                        skill++;
                        gameObject.tag = "Boss";

                        break;
                    case 1:
                        skill1();

                        break;
                    case 2:
                        skill2();

                        break;
                    case 3:
                        skill3();

                        break;
                    case 4:
                        skill4();

                        break;
                    case 5:
                        skill5();

                        break;
                    case 6:
                        skill6();

                        break;
                    case 7:
                        skill7();

                        break;
                    case 8:
                        skill8();

                        break;
                    case 9:
                        // Phase nine's attack is skill9_2.
                        skill9_2();

                        break;
                    // Death sequence: the boss drifts toward the point chosen when phase nine
                    // broke, with the back animation held on.
                    case 10:
                        moveToX = 3.5f;
                        moveToY = -0.2f;
                        moveAction();
                        GetComponent<Animator>().SetBool("back", true);

                        break;
                }

                // The integer fields are cast to float so the division is not truncated. For
                // example, 750 of 1000 HP gives a fill of 0.75.
                Hpbar.fillAmount = (float)bossHp / (float)bossMaxHp;
            }
            //Boss弱點動畫控制
            if (spelling > 0)
            {
                // Counts down in physics time. Once it reaches zero or below, the else branch
                // clears the attack bool.
                spelling -= Time.deltaTime;
                GetComponent<Animator>().SetBool("attack", true);
            }
            else
                GetComponent<Animator>().SetBool("attack", false);

    }

  

    /// <summary>
    /// Called on every physics step for each overlapping collider, so a bullet that stays inside
    /// deals damage on each step it overlaps. While the boss is tagged foreGround, bullets do no
    /// damage.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        //被子彈打中扣血
        if (col.tag == "PlayerBullet")
        {
            if (gameObject.tag=="Boss")
            {
                // Each hit reopens the 0.1 s flash window and starts a Hurts/NoHurts chain at once
                // through a zero-delay Invoke.
                hurtTime = 0.1f;
                Invoke("Hurts", 0);//Boss受傷

                // Damage is always exactly one, so the equality test below catches the step on
                // which the counter lands on zero.
                bossHp--;//Boss減少血量
                GameFunction.Instance.BubbleDead(col.gameObject);
            }

            //技能破解
            if (bossHp == 0)
            {
                // Phase break: plays the death effect on the boss, plays the explosion sound,
                // hides the star for the phase just cleared and scatters the drop items.
                GameFunction.Instance.DeadAnime(gameObject, 5f);
                SourceFunction.Instance.BossDeadBombSound();

                // Worked example: breaking phase 3 hides skillStar[9 - 3], the star at index 6 and
                // y 1.0.
                skillStar[skillAmount - skill].SetActive(false);
                // Drops 20 hearts and 20 stars, each placed at a random offset of up to one unit
                // in x and in y around the boss.
                for (int i = 0; i < 20; i++)
                {
                    Instantiate(GameFunction.Instance.item_heart,
                        new Vector3(transform.position.x + Random.Range(-1f, 1f), transform.position.y + Random.Range(-1f, 1f), 0),
                        Quaternion.Euler(0, 0, 0));
                    Instantiate(GameFunction.Instance.item_star,
                        new Vector3(transform.position.x + Random.Range(-1f, 1f), transform.position.y + Random.Range(-1f, 1f), 0),
                        Quaternion.Euler(0, 0, 0));
                }

                // From here skill names the phase being entered, and each case below prepares that
                // phase.
                skill++;
                //Boss第二波攻勢開始
                switch (skill)
                {
                    // Each case follows the same pattern. It clears enemies, resets fightingTime
                    // and the scratch arrays, sets a new hover point, and schedules that phase's
                    // setting method 2 s later with Invoke. The new attack method starts running
                    // on the next physics step, timed from this moment.
                    case 2:
                        Invoke("skill2Setting", 2f);
                        GameFunction.Instance.ClearEnemy();
                        skill01Shoter.SetActive(false);
                        spelling = 0;
                        fightingTime = 0;
                        for (int i = 0; i < 3; i++)
                        {
                            loopShot[i] = 0;
                            loopTime[i] = 0;
                            angle[i] = 0;
                        }
                        moveLoopTime = 0;
                        moveToX = 4f;
                        moveToY = 0f;
                        // Written after the reset loop so the reset does not wipe it.
                        loopTime[1] = Time.time;

                        break;
                    // The vertical speed of -1.5 makes skill3 first drift downward before its
                    // acceleration toward +8 carries the boss upward. The drop animation covers
                    // the 2 s wait before the setting method runs.
                    case 3:
                        Invoke("skill3Setting", 2f);
                        GameFunction.Instance.ClearEnemy();
                        BlackBG.SetActive(false);
                        fightingTime = 0;
                        for (int i = 0; i < 3; i++)
                        {
                            loopShot[i] = 0;
                            loopTime[i] = 0;
                            angle[i] = 0;
                        }
                        moveLoopTime = 0;
                        moveToX = 4.5f;
                        moveToY = -0.5f;
                        speed[0] = 0f;
                        speed[1] = -1.5f;
                        GetComponent<Animator>().ResetTrigger("dashReady");
                        GetComponent<Animator>().SetBool("drop", true);

                        gameObject.tag = "Boss";

                        break;
                    // Turns off the phase three shooters and the afterimage, clears the dash
                    // trigger, and tags the boss Boss before phase four starts.
                    case 4:
                        skill03Shoter[0].SetActive(false);
                        Invoke("skill4Setting", 2f);
                        GameFunction.Instance.ClearEnemy();
                        fightingTime = 0;
                        for (int i = 0; i < 3; i++)
                        {
                            loopShot[i] = 0;
                            loopTime[i] = 0;
                            angle[i] = 0;
                        }
                        moveLoopTime = 0;
                        moveToX = 3;
                        moveToY = 0f;
                        speed[0] = 0f;
                        speed[1] = 0f;
                        spelling = 0f;
                        skill03Shoter[0].SetActive(false);
                        skill03Shoter[1].SetActive(false);
                        skill03Shoter[2].SetActive(false);
                        // Afterimage off. skill4 turns it back on when the boss retreats to the
                        // right.
                        gameObject.GetComponent<GhostEffect>().openGhostEffect = false;
                        gameObject.tag = "Boss";

                        break;
                    // Unlike the other cases, the timers start at Time.time, a large value.
                    // skill5's first 0.75 s wait is therefore already met when its firing begins
                    // at 4.5 s, and the first shot follows almost immediately.
                    case 5:
                        Invoke("skill5Setting", 2f);
                        GameFunction.Instance.ClearEnemy();
                        BlackBG.SetActive(false);
                        skill04Shoter[2].SetActive(false);
                        
                        fightingTime = 0;
                        for (int i = 0; i < 3; i++)
                        {
                            loopShot[i] = 0;
                            loopTime[i] = Time.time;
                            angle[i] = 0;
                        }
                        moveLoopTime = 0;
                        moveToX = 3.5f;
                        moveToY = 1.2f;
                        gameObject.tag = "Boss";
                        GetComponent<Animator>().SetBool("drop", false);
                        GetComponent<Animator>().ResetTrigger("dashReady");
                        gameObject.GetComponent<GhostEffect>().openGhostEffect = false;
                        // Cleared so an unfinished post-dash countdown from phase four does not
                        // carry over.
                        returnTime = 0f;
                        break;
                    // Phase six: same reset as the other cases, with the drop animation and dash
                    // trigger cleared and the afterimage turned off.
                    case 6:
                        spelling = 0f;
                        Invoke("skill6Setting", 2f);
                        GameFunction.Instance.ClearEnemy();

                        fightingTime = 0;
                        for (int i = 0; i < 3; i++)
                        {
                            loopShot[i] = 0;
                            loopTime[i] = 0;
                            angle[i] = 0;
                        }
                        moveLoopTime = 0;
                        moveToX = 3;
                        moveToY = 0f;
                        gameObject.tag = "Boss";
                        GetComponent<Animator>().SetBool("drop", false);
                        GetComponent<Animator>().ResetTrigger("dashReady");
                        gameObject.GetComponent<GhostEffect>().openGhostEffect = false;
                        returnTime = 0f;


                        break;
                    // Besides the usual reset, this case also clears speed and turns off the three
                    // phase six shooter objects before skill7 runs.
                    case 7:
                        skill06Shoter[0].SetActive(false);
                        BlackBG.SetActive(false);
                        Invoke("skill7Setting", 2f);
                        GameFunction.Instance.ClearEnemy();
                        fightingTime = 0;
                        spelling = 0f;
                        for (int i = 0; i < 3; i++)
                        {
                            loopShot[i] = 0;
                            loopTime[i] = 0;
                            speed[i] = 0;
                            angle[i] = 0;
                        }
                        moveLoopTime = 0;
                        moveToX = 3.2f;
                        moveToY = 0f;
                        skill06Shoter[0].SetActive(false);
                        skill06Shoter[1].SetActive(false);
                        skill06Shoter[2].SetActive(false);

                        break;
                    // Phase eight starts with the afterimage on. afterDash later turns it off when
                    // the boss becomes invisible.
                    case 8:
                        BlackBG.SetActive(false);
                        Invoke("skill8Setting", 2f);
                        GameFunction.Instance.ClearEnemy();
                        fightingTime = 0;
                        spelling = 0f;
                        for (int i = 0; i < 3; i++)
                        {
                            loopShot[i] = 0;
                            loopTime[i] = 0;
                            speed[i] = 0;
                            angle[i] = 0;
                        }
                        moveLoopTime = 0;
                        moveToX = 3.2f;
                        moveToY = 0f;
                        gameObject.GetComponent<GhostEffect>().openGhostEffect = true;
                        gameObject.tag = "Boss";

                        break;
                    // Also clears length, which skill9_2 recomputes on every volley. The hover
                    // point stays at (3.2, 0).
                    case 9:
                        BlackBG.SetActive(false);
                        Invoke("skill8Setting", 2f);
                        GameFunction.Instance.ClearEnemy();
                        fightingTime = 0;
                        spelling = 0f;
                        for (int i = 0; i < 3; i++)
                        {
                            loopShot[i] = 0;
                            loopTime[i] = 0;
                            speed[i] = 0;
                            angle[i] = 0;
                            length[i] = 0;
                        }
                        moveLoopTime = 0;
                        moveToX = 3.2f;
                        moveToY = 0f;
                        gameObject.GetComponent<GhostEffect>().openGhostEffect = true;
                        gameObject.tag = "Boss";

                        break;
                    // Final break: slows time, shows the dying effect, spawns a pooled clearing
                    // object at the boss and schedules Dead.
                    case 10:
                        spelling = 0f;
                        // Aims 0.3 below and to the left of the parent's current position, so
                        // FixedUpdate's case 10 moves it only slightly.
                        moveToX = parent.transform.position.x - 0.3f;
                        moveToY = parent.transform.position.y - 0.3f;
                        GetComponent<Animator>().SetBool("back", true);
                        skill09bullet[4].SetActive(false);
                        dyingWhiteBall.SetActive(true);
                        // Invoke runs on scaled time, so with timeScale at 0.5 the Dead call 1.5 s
                        // later arrives after about 3 real seconds.
                        Time.timeScale = 0.5f;
                        GameFunction.Instance.gameSpeed = 0.5f;
                        objPool.GetInstance().GetObj(clearAirCenter, transform.position, Quaternion.Euler(0, 0, 0));

                        Invoke("Dead", 1.5f);

                        break;
                }
            }
        }
        
        
    }

    //Skill01-----------------------------------------------------------
    private void skill1Setting()
    {
        // Phase one setup. It shows the HP bar, holds the attack animation for 4 s, and sets the
        // hover point to the parent's current position so moveAction starts out holding still.
        Hpbar.enabled = true;
        setBossHp(1000);
        spelling = 4f;
        angle[0] = 0;
        angle[1] = 0;
        loopTime[0] = 0;
        moveToX = parent.transform.position.x;
        moveToY = parent.transform.position.y;
        skill01Shoter.SetActive(true);
        // The first child shooter spawns at once. skill1 adds another every 9 s, and each is
        // parented to the boss so it follows the boss.
        clone = Instantiate(skill01Shoter01, transform.position, transform.rotation);
        clone.transform.parent = gameObject.transform;
    }
    /// <summary>
    /// Runs two timers. loopTime[0] spawns a shooter every 9 s. loopTime[1] drives a three-stop
    /// route: (1.9, -2.5) at 9 s, (1.9, 2.5) at 11 s, and (2.9, 0) at 13.5 s. At that last stop the
    /// timer rewinds to 4.5, so the route repeats every 9 s.
    /// </summary>
    private void skill1()
    {
        float stay = 9f;
        moveAction();
        loopTime[0] += Time.deltaTime;
        loopTime[1] += Time.deltaTime;


        if (loopTime[0] >= stay)
        {
            clone = Instantiate(skill01Shoter01, transform.position, transform.rotation);
            clone.transform.parent = gameObject.transform;
            loopTime[0] = 0;
        }
        // The longest threshold is tested first. Because loopTime[1] passes every threshold below
        // it, testing a shorter one first would hide the later stops.
        if (loopTime[1] >= stay + 4.5f)
        {
            moveToX = 2.9f;
            moveToY = 0f;
            // Rewinding to stay - 4.5, not to zero, makes each later loop 9 s long instead of 13.5
            // s.
            loopTime[1] = stay - 4.5f;
        }
        else if (loopTime[1] >= stay + 2f)
        {
            moveToX = 1.9f;
            moveToY = 2.5f;
        }
        else if (loopTime[1] >= stay)
        {
            moveToX = 1.9f;
            moveToY = -2.5f;
        }
    }
    //Skill01-----------------------------------------------------------
    

    //Skill02-----------------------------------------------------------
    private void skill2Setting()
    {
        // Phase two setup runs 2 s after the break. It shows both backgrounds and the portrait,
        // schedules the feather effect 2 s later, and sets HP to 1500.
        BlackBG.SetActive(true);
        BossBG.SetActive(true);
        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);
        Invoke("attackEF", 2f);
        setBossHp(1500);
    }
    /// <summary>
    /// A 13 s loop. At 4 s and 8 s the boss fires single shooters with 2 s of attack animation. At
    /// 11 s it starts the dash animation and places two shooters off the right edge at y ±4.5. At
    /// 13 s the loop restarts and the boss heads for (3.8, 0). loopShot[0] holds the step, so each
    /// action happens once per loop even though its time test stays true.
    /// </summary>
    private void skill2()
    {
        loopTime[0] += Time.deltaTime;
        moveAction();
        if (loopTime[0] > 4f && loopShot[0] == 0)
        {
            spelling = 2f;
            loopTime[0] += Time.deltaTime;
            Instantiate(skill02Shoter[0], transform.position, transform.rotation);
            loopShot[0] += 1;
        }
        else if (loopTime[0] > 8f && loopShot[0] == 1)
        {
            spelling = 2f;
            Instantiate(skill02Shoter[1], transform.position, transform.rotation);
            loopShot[0] += 1;
        }
        else if (loopTime[0] > 11f && loopShot[0] == 2)
        {
            GetComponent<Animator>().SetTrigger("dashReady");

            // Both objects spawn at x 10, outside the usual play area on the right.
            Instantiate(skill02Shoter[2], new Vector3(10f, 4.5f, 0), transform.rotation);
            Instantiate(skill02Shoter[3], new Vector3(10f, -4.5f, 0), transform.rotation);
            loopShot[0] += 1;
        }
        else if (loopTime[0] > 13f && loopShot[0] == 3)
        {
            loopTime[0] = 0;
            loopShot[0] = 0;
            moveToX = 3.8f;
            moveToY = 0f;
        }
        // Called on every step to handle the post-dash descent that afterDash sets up.
        returnAction();
    }
    //Skill02-----------------------------------------------------------
    
    //Skill03-----------------------------------------------------------
    private void skill3Setting()
    {
        // Phase three setup: sets HP to 1300, ends the drop animation and makes the boss hittable
        // again.
        setBossHp(1300);
        GetComponent<Animator>().SetBool("drop", false);
        gameObject.tag = "Boss";
    }
    /// <summary>
    /// Two mirror-image 16 s cycles, toggled by loopShot[2]. In each cycle the boss charges
    /// vertically past the screen edge three times, wrapping to the opposite edge each time. It
    /// then hovers and, after 10 s, fires rows of eight lasers once per second, alternating between
    /// the top and bottom rows. loopShot[0] counts the wraps and loopShot[1] picks the next row.
    /// </summary>
    private void skill3()
    {
        loopTime[0] += Time.deltaTime;
        
        if(loopShot[2] == 0)
        {
            //loopBack
            if (loopTime[0] > 16f)
            {
                loopTime[0] = 0;
                loopTime[1] = 0;
                loopShot[0] = 0;
                loopShot[1] = 0;
                spelling = 0f;//金屬敲擊總時長
                speed[0] = 0;
                speed[1] = 1.5f;
                loopShot[2] = 1;
            }

            else if (loopShot[0] >= 3 && loopTime[0] > 10f)
            {
                loopTime[1] += Time.deltaTime;
                spelling = 5.5f;//金屬敲擊總時長
                if (loopTime[1] > 1f)
                {
                    if (loopShot[1] == 0)
                    {
                        gameObject.GetComponent<GhostEffect>().openGhostEffect = false;
                        loopShot[1] = 1;

                        // Lasers in the top row aim between 266 and 274 degrees, roughly straight
                        // down. The next volley uses the bottom row aimed roughly straight up.
                        for (int i = 0; i < 8; i++)
                        {
                            clone = Instantiate(skill03Shoter[1], transform.position, transform.rotation);
                            clone.SetActive(true);
                            clone.GetComponent<LaserShoter>().shotAngle = Random.Range(266f, 274f);
                            // Eight target points 1.3 apart, from x -5.1 (i = 0) to x 4.0 (i = 7),
                            // at the top edge y 5.5.
                            clone.GetComponent<MoveToPos>().pos = new Vector3(i * 1.3f - 5.1f, 5.5f, 0);
                        }
                    }

                    else if (loopShot[1] == 1)
                    {
                        loopShot[1] = 0;

                        for (int i = 0; i < 8; i++)
                        {
                            clone = Instantiate(skill03Shoter[1], transform.position, transform.rotation);
                            clone.SetActive(true);
                            clone.GetComponent<LaserShoter>().shotAngle = Random.Range(86f, 94f);
                            clone.GetComponent<MoveToPos>().pos = new Vector3(i * 1.3f - 5.1f, -5.5f, 0);
                        }
                    }

                    loopTime[1] = 0;
                }
            }

            else if (loopShot[0] >= 3)
            {
                moveAction();
                moveToX = 4.2f;
                moveToY = 1f;
                skill03Shoter[0].SetActive(false);

            }

            else if (loopTime[0] > 3f && loopShot[0] < 3)
            {
                GetComponent<Animator>().SetBool("drop", false);
                skill03Shoter[0].SetActive(true);
                GetComponent<Animator>().SetBool("forward", true);
                gameObject.GetComponent<GhostEffect>().openGhostEffect = true;

                // Speeds ease toward their targets. Vertical speed goes from -1.5 to 8 at 2.5 per
                // second, so it reaches full speed in about 3.8 s.
                speed[0] = Mathf.MoveTowards(speed[0], -1f, 2f * Time.deltaTime);
                speed[1] = Mathf.MoveTowards(speed[1], 8f, 2.5f * Time.deltaTime);
                parent.transform.position += new Vector3(speed[0] * Time.deltaTime, speed[1] * Time.deltaTime, 0);

                // Leaving past the top edge sends the boss to the bottom edge at a random x
                // between 3.6 and 4.6, and counts one wrap.
                if (parent.transform.position.y > 5.5f)
                {
                    parent.transform.position = new Vector3(Random.Range(3.6f, 4.6f), -5.5f, parent.transform.position.z);
                    loopShot[0]++;
                }
            }
            else if (loopTime[0] < 3f)
            {
                moveAction();
                moveToX = 4.5f;
                moveToY = -0.5f;
            }
        }
        
            //  loopBack
        if (loopShot[2] == 1)
        {
            // Mirror of the first cycle with the directions reversed. When the first cycle flips
            // to this one, control falls through to this block in the same call. loopTime[0] is 0
            // at that point, so only the hover branch runs.
            if (loopTime[0] > 16f)
            {
                loopTime[0] = 0;
                loopTime[1] = 0;
                loopShot[0] = 0;
                loopShot[1] = 0;
                spelling = 0f;//金屬敲擊總時長
                speed[0] = 0;
                speed[1] = -1.5f;
                loopShot[2] = 0;
                // Resets the vertical speed to -1.5 and toggles back to the first cycle.
                return;
            }

            else if (loopShot[0] >= 3 && loopTime[0] > 10f)
            {
                loopTime[1] += Time.deltaTime;
                spelling = 5.5f;//金屬敲擊總時長
                if (loopTime[1] > 1f)
                {
                    if (loopShot[1] == 0)
                    {
                        gameObject.GetComponent<GhostEffect>().openGhostEffect = false;
                        loopShot[1] = 1;

                        for (int i = 0; i < 8; i++)
                        {
                            clone = Instantiate(skill03Shoter[1], transform.position, transform.rotation);
                            clone.SetActive(true);
                            clone.GetComponent<LaserShoter>().shotAngle = Random.Range(86f, 94f);
                            clone.GetComponent<MoveToPos>().pos = new Vector3(i * 1.3f - 5.1f, -5.5f, 0);
                        }
                    }

                    else if (loopShot[1] == 1)
                    {
                        Debug.Log(loopShot[1]);
                        loopShot[1] = 0;

                        for (int i = 0; i < 8; i++)
                        {
                            clone = Instantiate(skill03Shoter[1], transform.position, transform.rotation);
                            clone.SetActive(true);
                            clone.GetComponent<LaserShoter>().shotAngle = Random.Range(266f, 274f);
                            clone.GetComponent<MoveToPos>().pos = new Vector3(i * 1.3f - 5.1f, 5.5f, 0);
                        }
                    }

                    loopTime[1] = 0;
                }
            }

            else if (loopShot[0] >= 3)
            {
                moveAction();
                moveToX = 4.2f;
                moveToY = -1f;
                skill03Shoter[2].SetActive(false);

            }

            else if (loopTime[0] > 3f && loopShot[0] < 3)
            {
                GetComponent<Animator>().SetBool("drop", false);
                skill03Shoter[2].SetActive(true);
                GetComponent<Animator>().SetBool("forward", true);
                gameObject.GetComponent<GhostEffect>().openGhostEffect = true;

                speed[0] = Mathf.MoveTowards(speed[0], -1f, 2f * Time.deltaTime);
                // Eases toward -8, so the charge runs downward and wraps from the bottom edge to
                // the top.
                speed[1] = Mathf.MoveTowards(speed[1], -8f, 2.5f * Time.deltaTime);
                parent.transform.position += new Vector3(speed[0] * Time.deltaTime, speed[1] * Time.deltaTime, 0);

                if (parent.transform.position.y < -5.5f)
                {
                    parent.transform.position = new Vector3(Random.Range(3.6f, 4.6f), 5.5f, parent.transform.position.z);
                    loopShot[0]++;
                }
            }
            else if (loopTime[0] < 3f)
            {
                moveAction();
                moveToX = 4.5f;
                moveToY = 0.5f;
            }
        }
    }
    //Skill03-----------------------------------------------------------
    

    //Skill04-----------------------------------------------------------
    private void skill4Setting()
    {
        // Shows the dark background and portrait and tags the boss Boss. HP is set later, inside
        // skill4, when the boss lands on the stage.
        BlackBG.SetActive(true);
        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);

        gameObject.tag = "Boss";
    }
    /// <summary>
    /// A timeline on fightingTime with a = 6, tested from the latest window down. Before 6 s the
    /// boss hovers. From 6 to 10 s it retreats to x 8 and shows a caution line. From 10 to 14 s it
    /// throws an object across the screen and then turns on a shooter. From 14 to 21 s it lands at
    /// (4.1, 0) with 1300 HP. After 21 s comes a repeating loop of random spawns and dashes.
    /// loopShot[0] records the step.
    /// </summary>
    private void skill4()
    {
        float a = 6;
        // After 21 s, spawn timing runs on loopTime[0] against a random threshold in loopTime[2].
        // The dash cycle runs on loopTime[1].
        if (fightingTime > a + 15)
        {
            moveAction();
            returnAction();
            // Pushes the player right at 0.4 units per second, the same push used in the 14 to 21
            // s window.
            playerTarget.transform.position += new Vector3(0.4f * Time.deltaTime, 0,0);
            loopTime[0] += Time.deltaTime;
            loopTime[1] += Time.deltaTime;
            GetComponent<Animator>().SetBool("drop", false);
            // A shooter spawns at x -6.5 with a random height and rotation. The next spawn waits a
            // fresh random 0.5 to 1 s.
            if (loopTime[0] > loopTime[2])
            {
                Instantiate(skill04Shoter[3], new Vector3(-6.5f, Random.Range(-3.5f, 3.5f), 0), Quaternion.Euler(0,0, Random.Range(0f, 360)));
                loopTime[0] = 0;
                loopTime[2] = Random.Range(0.5f, 1f);
            }

            // After 7 s the dashReady trigger is set once, while the step is 4. At 8 s a shooter
            // spawns at (4, 0) and the cycle timer restarts. returnAction puts the step back to 4
            // once its post-dash timer runs out, which re-arms the trigger.
            if (loopTime[1] > 7)
            {
                
                if (loopShot[0] == 4)
                {
                    GetComponent<Animator>().SetTrigger("dashReady");
                    loopShot[0] += 1;
                }
                if (loopTime[1] > 8)
                {
                    Instantiate(skill04Shoter[4], new Vector3(4, 0, 0), transform.rotation);
                    loopTime[1] = 0;
                }
            }
               
        }

        else if (fightingTime > a + 8)
        {
            // The player is pushed right throughout this window.
            playerTarget.transform.position += new Vector3(0.4f * Time.deltaTime, 0, 0);
            // Landing happens once. It turns on the stage shooter, sets HP, and gives the first
            // random spawn a short 0.1 to 0.25 s delay.
            if (loopShot[0] == 3)
            {
                skill04Shoter[2].SetActive(true);
                GetComponent<Animator>().SetBool("back", false);
                GetComponent<Animator>().SetBool("drop", true);
                setBossHp(1300);
                loopShot[0]++;
                loopTime[2] = Random.Range(0.1f, 0.25f);
                moveToX = 4.1f;
                moveToY = 0f;
            }
            // The parent eases toward (4.1, 0) at 1.2 times the step, which is slower than
            // moveAction's factor of 2.
            parent.transform.position = Vector3.Lerp(parent.transform.position, new Vector3(4.1f, 0, 0), 1.2f * Time.deltaTime);
        }

        else if (fightingTime > a + 4)
        {
            //Boss跳到舞台
            if (loopShot[0] == 1)
            {
                // Spawns the thrown object at the boss. The boss itself jumps to (4, 5.5), above
                // the stage.
                clone = Instantiate(skill04Shoter[0], transform.position, Quaternion.Euler(0, 0, 0));
                clone.SetActive(true);
                SourceFunction.Instance.BossDeadBombSound();
                parent.transform.position = new Vector3(4f, 5.5f, 0);

                loopShot[0] += 1;
            }

            // The Unity object test treats a destroyed clone as false, so this block stops once
            // the thrown object is gone.
            if (clone)
            {
                // Moves at 25 units per second toward (-9, 0). Once it passes x -8 the camera
                // shakes on every step, and the stage shooter is enabled a single time.
                clone.transform.position = Vector3.MoveTowards(clone.transform.position, new Vector3(-9f, 0f, 0f), 25f * Time.deltaTime);

                if (clone.transform.position.x <= -8f)
                {
                    Stage6Function.Instance.CameraShake(0.04f);
                    if (loopShot[0] == 2)
                    {
                        skill04Shoter[1].SetActive(true);
                        loopShot[0] += 1;
                    }
                        
                }
            }
        }

        else if (fightingTime >= a) {
            // The retreat: afterimage and back animation on, attack animation cleared, and the
            // parent eases toward x 8 at 1.5 times the step.
            gameObject.GetComponent<GhostEffect>().openGhostEffect = true;
            GetComponent<Animator>().SetBool("back", true);
            spelling = 0f;//金屬敲擊總時長
            float armPos = 8f;
            parent.transform.position = Vector3.Lerp(parent.transform.position, new Vector3(armPos, 0, 0), 1.5f * Time.deltaTime);
            // The caution line appears once, when the parent comes within 0.9 of x 8, that is,
            // past x 7.1.
            if (parent.transform.position.x > armPos - 0.9f && loopShot[0] == 0)
            {
                objPool.GetInstance().GetObj(cautionLine, transform.position, Quaternion.Euler(0, 0, 180));
                loopShot[0] += 1;
            }
            
        }
        else if (fightingTime < a)
        {
            moveAction();
        }
    }
    //Skill04-----------------------------------------------------------
    
    //Skill05-----------------------------------------------------------
    private void skill5Setting()
    {
        // Phase five setup: sets HP to 800, turns on the afterimage and makes the boss hittable.
        setBossHp(800);
        angle[0] = 5.5f;
        gameObject.GetComponent<GhostEffect>().openGhostEffect = true;
        gameObject.tag = "Boss";
    }
    /// <summary>
    /// After 4.5 s, repeats a 1 s cycle. At 0.75 s the boss picks a random hover point in x 1.5 to
    /// 5 and y -3 to 3. At 1 s it fires five pooled shots and the cycle restarts.
    /// </summary>
    private void skill5()
    {
        moveAction();
        if (fightingTime > 4.5f)
        {
            loopTime[0] += Time.deltaTime;

            float looptime = 0.75f;
            if (loopTime[0] > looptime && loopShot[0] == 0)
            {
                moveToX = Random.Range(1.5f,5f);
                moveToY = Random.Range(-3f, 3f);
                loopShot[0]++;
            }

            if (loopTime[0] > looptime + 0.25f && loopShot[0] == 1)
            {
                SourceFunction.Instance.shotBulletsSound();
                int shootamount = 5;
                // Angle from the boss to the player in degrees, counter-clockwise from +x.
                float newtargetangle = GetAngle(transform.position, playerTarget.transform.position);
                // With shootamount 5, i runs from -2 to 2, so the shots leave at -90, -45, 0, +45
                // and +90 degrees from the aimed angle.
                for (int i = -2; i < shootamount - 2; i++)
                {
                    objPool.GetInstance().GetObj(skill05Shoter[0], transform.position, Quaternion.Euler(0, 0, newtargetangle + (45f) * i));
                }
                loopShot[0] = 0;
                loopTime[0] = 0;
            }
        }
        
    }
    //Skill05-----------------------------------------------------------
    
    //Skill06-----------------------------------------------------------
    private void skill6Setting()
    {
        // Shows the dark background and portrait, holds the attack animation for 5 s, sets HP to
        // 2500 and plays the feather effect after 0.5 s.
        BlackBG.SetActive(true);
        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);
        spelling = 5f;
        setBossHp(2500);
        Invoke("attackEF",0.5f);
    }
    /// <summary>
    /// Turns on one charge object each at 8 s, 18 s and 28 s. After 35 s three timers run together:
    /// an aimed fan every 5 s, an alternating big shooter every 10 s, and a pair of bullets from
    /// the top and bottom bands every 0.2 s.
    /// </summary>
    private void skill6()
    {
        moveAction();
        // The longest window is tested first, so once past 35 s the earlier activations are no
        // longer repeated.
        if (fightingTime > 35f)
        {
            loopTime[0] += Time.deltaTime;
            loopTime[1] += Time.deltaTime;
            loopTime[2] += Time.deltaTime;

            if (loopTime[2] > 5f)
            {
                float bulletSpeed = 1f;
                float newtargetangle = GetAngle(transform.position, playerTarget.transform.position);
                float shootangle = 10f;
                // Seven bullets 10 degrees apart, from -30 to +30 around the aim at the player.
                // TargetShoot also gives each one a wall-bounce limit of 2.
                for (int i = 0; i < 7; i++)
                {
                    TargetShoot(transform.position, bulletAzure, newtargetangle + (i - 3) * shootangle, bulletSpeed);
                }
                loopTime[2] = 0;
            }

            if (loopTime[1] > 10f)
            {
                spelling = 4f;//儲力總時長
                // loopShot[0] toggles between 0 and 1, so the two shooter prefabs alternate every
                // 10 s at (3.2, 0).
                if (loopShot[0] == 0)
                {
                    Instantiate(skill06Shoter[4], new Vector3(3.2f, 0, 0), transform.rotation);
                    loopShot[0] = 1;
                }
                else if (loopShot[0] == 1)
                {
                    Instantiate(skill06Shoter[5], new Vector3(3.2f, 0, 0), transform.rotation);
                    loopShot[0] = 0;
                }
                loopTime[1] = 0;
            }

            if (loopTime[0] > 0.2f)
            {
                SourceFunction.Instance.shotBulletsSound();

                
                for (int i = 0; i < 1; i++)
                { 
                    // One bullet starts in the top band (y 2.5 to 3.8) rotated 270 degrees. Its
                    // mirror starts in the bottom band rotated 90 degrees. Each has moveSpeed 0
                    // and a random acceleration between 0.5 and 2.
                    Vector3 worldPos = new Vector3(Random.Range(-5.5f, 3f), Random.Range(2.5f, 3.8f), 0);
                    float acceleration = Random.Range(0.5f, 2f);
                    clone = objPool.GetInstance().GetObj(skill06Shoter[3], worldPos, Quaternion.Euler(0, 0, 270));
                    forwardMove move = clone.AddComponent<forwardMove>();
                    move.moveSpeed =0;
                    move.varietyStartTime= 0;
                    move.varietyEndTime = 1;
                    move.acceleration = acceleration;

                    worldPos = new Vector3(Random.Range(-5.3f, 3f), Random.Range(-2.5f, -3.8f), 0);
                    acceleration = Random.Range(0.5f, 2f);
                    clone = objPool.GetInstance().GetObj(skill06Shoter[3], worldPos, Quaternion.Euler(0, 0, 90));
                    move = clone.AddComponent<forwardMove>();
                    move.moveSpeed = 0;
                    move.varietyStartTime = 0;
                    move.varietyEndTime = 1;
                    move.acceleration = acceleration;
                }
                loopTime[0] = 0;
            }
            

        }
        else if (fightingTime > 28f)
        {
            // The charge windows are tested from the latest down. Each window turns on its own
            // object and keeps the attack animation going.
            spelling = 4f;//儲力總時長
            skill06Shoter[2].SetActive(true);
        }
        else if (fightingTime > 18f)
        {
            spelling = 4f;//儲力總時長
            skill06Shoter[1].SetActive(true);

        }
        else if (fightingTime > 8f)
        {
            spelling = 4f;//儲力總時長
            skill06Shoter[0].SetActive(true);
        }
        
    }
    //Skill06-----------------------------------------------------------
    
    //Skill07-----------------------------------------------------------
    private void skill7Setting()
    {
        // Phase seven setup: sets HP to 1400 and a hover point of (3, 0).
        setBossHp(1400);
        moveToX = 3f;
        moveToY = 0f;
    }
    /// <summary>
    /// An 11 s loop. The wind-up starts past 5.5 s, a bottom sweep runs from 9 to 10.5 s, and a top
    /// sweep from 10.5 s. Past 17.5 s the counters reset and fightingTime rewinds to 6.5, so the
    /// wind-up test passes again right away.
    /// </summary>
    private void skill7()
    {
        moveAction();
        float aimtime =7.5f;
        float angle0 = 4f;
        float angle1 = 1.5f;
        float speedplus = 5f;
        float speedstart = 0.2f;
        float accelation =0.25f;

        if (fightingTime > 17.5f)
        {
            loopShot[0] = 0;
            loopTime[0] = 0;
            loopShot[1] = 0;
            loopTime[1] = 0;
            // Rewinding to aimtime - 1 (6.5), not to zero, skips the first part of the timeline on
            // each loop.
            fightingTime = aimtime-1;
        }
        else if (fightingTime > aimtime + 3f)
        {
            loopTime[1] += Time.deltaTime;

            // The 0.01 s gate passes on every step at a 0.02 s fixed step, so the 36 sweep steps
            // take about 0.72 s.
            if (loopTime[1] > 0.01f && loopShot[1] < 36)
            {
                // Even steps emit 4 bullets and odd steps emit 3. Bullets in one step share
                // position and angle and differ only in acceleration, 0.25 times the index, so
                // they spread out along one line.
                if (loopShot[1]%2==0)
                for (int i = 0; i < 4; i++)
                {
                    // The top sweep mirrors the bottom one: the sine term is subtracted from y 3
                    // and the angle grows from 120 degrees.
                    Vector3 worldPos = new Vector3(4.2f + Mathf.Cos(angle0 * loopShot[1] * Mathf.Deg2Rad), 3f - Mathf.Sin(angle1 * loopShot[1] * Mathf.Deg2Rad) , 0);
                        // Steps after 18 use the black bullet and earlier steps the white one, so
                        // each sweep changes colour halfway.
                        if (loopShot[1] > (float)36 / 2)
                    {
                            clone = objPool.GetInstance().GetObj(bulletBalck, worldPos, Quaternion.Euler(0, 0, 120 + loopShot[1] * speedplus));
                        }
                    else
                    {
                            clone = objPool.GetInstance().GetObj(bulletWhite, worldPos, Quaternion.Euler(0, 0, 120 + loopShot[1] * speedplus));
                        }
                        forwardMove move = clone.AddComponent<forwardMove>();
                        // Speed grows 0.04 per step: step 0 starts at 0.2 and step 35 at 1.6. Odd
                        // steps add 1 more.
                        move.moveSpeed = speedstart + 0.04f * loopShot[1];
                        move.varietyStartTime = 0;
                        move.varietyEndTime = 1;
                        move.acceleration = accelation * i ;
                    }
                if (loopShot[1] % 2 == 1)
                    for (int i = 0; i < 3; i++)
                {
                        Vector3 worldPos = new Vector3(4.2f + Mathf.Cos(angle0 * loopShot[1] * Mathf.Deg2Rad), 3f - Mathf.Sin(angle1 * loopShot[1] * Mathf.Deg2Rad), 0);
                        if (loopShot[1] > (float)36 / 2)
                        {
                            clone = objPool.GetInstance().GetObj(bulletBalck, worldPos, Quaternion.Euler(0, 0, 120 + loopShot[1] * speedplus));
                        }
                        else
                        {
                            clone = objPool.GetInstance().GetObj(bulletWhite, worldPos, Quaternion.Euler(0, 0, 120 + loopShot[1] * speedplus));
                        }
                        forwardMove move = clone.AddComponent<forwardMove>();
                        move.moveSpeed = speedstart + 1f + 0.04f * loopShot[1];
                        move.varietyStartTime = 0;
                        move.varietyEndTime = 1;
                        move.acceleration = accelation * i;
                    }
                loopShot[1]++;
                loopTime[1] = 0;
            }
          
            
        }
        
        else if (fightingTime > aimtime + 1.5f)
        {
            // Bottom sweep. On step n the emitter sits at (4.2 + cos 4n°, -3 + sin 1.5n°) and aims
            // at 240 - 5n degrees. For n = 10 that is about (4.97, -2.74) aimed at 190 degrees,
            // with a starting speed of 0.6.
            loopTime[0] += Time.deltaTime;

            if (loopTime[0] > 0.01f && loopShot[0]<36)
            {
                SourceFunction.Instance.shotBulletsSound();

                if (loopShot[0] % 2 == 0)
                for (int i = 0; i < 4; i++)
                {
                    Vector3 worldPos = new Vector3(4.2f + Mathf.Cos(angle0 * loopShot[0] * Mathf.Deg2Rad), -3f + Mathf.Sin(angle1 * loopShot[0] * Mathf.Deg2Rad), 0);
                        if (loopShot[0] > (float)36 / 2)
                    {
                            clone = objPool.GetInstance().GetObj(bulletBalck, worldPos, Quaternion.Euler(0, 0, 240 - loopShot[0] * speedplus));
                        }
                    else
                    {
                            clone = objPool.GetInstance().GetObj(bulletWhite, worldPos, Quaternion.Euler(0, 0, 240 - loopShot[0] * speedplus));
                        }
                        forwardMove move = clone.AddComponent<forwardMove>();
                        move.moveSpeed = speedstart +  0.04f * loopShot[0];
                        move.varietyStartTime = 0;
                        move.varietyEndTime = 1;
                        move.acceleration = accelation * i ;
                    }

                if(loopShot[0] % 2 == 1)
                for (int i = 0; i < 3; i++)
                {
                        Vector3 worldPos = new Vector3(4.2f + Mathf.Cos(angle0 * loopShot[0] * Mathf.Deg2Rad), -3f + Mathf.Sin(angle1 * loopShot[0] * Mathf.Deg2Rad), 0);
                        if (loopShot[0] > (float)36 / 2)
                        {
                            clone = objPool.GetInstance().GetObj(bulletBalck, worldPos, Quaternion.Euler(0, 0, 240 - loopShot[0] * speedplus));
                        }
                        else
                        {
                            clone = objPool.GetInstance().GetObj(bulletWhite, worldPos, Quaternion.Euler(0, 0, 240 - loopShot[0] * speedplus));
                        }
                        forwardMove move = clone.AddComponent<forwardMove>();
                        move.moveSpeed = speedstart + 1f  + 0.04f * loopShot[0];
                        move.varietyStartTime = 0;
                        move.varietyEndTime = 1;
                        move.acceleration = accelation * i;
                 }
                loopShot[0]++;
                loopTime[0] = 0;
            }
           

        }
        else if (fightingTime > aimtime - 2f && spelling<=0)
        {
            // The wind-up fires only when no attack animation is running. Setting spelling to 2
            // stops it from repeating during the next 2 s.
            focusPS.GetComponent<ParticleSystem>().Play();
            burnPS.GetComponent<ParticleSystem>().Play();
            spelling = 2f;
        }
    }
    //Skill07-----------------------------------------------------------
   

    //Skill08-----------------------------------------------------------
    private void skill8Setting()
    {
        // Sets the volley interval speed[0] to 1 s, along with the hover point, dark background
        // and portrait. HP is not set here; afterDash sets it to 1500 when the boss vanishes.
        moveToX = 3.2f;
        moveToY = 0f;
        speed[0] = 1f;
        BlackBG.SetActive(true);
        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);
    }
    /// <summary>
    /// A survival phase. At 7 s the dash animation starts, and afterDash makes the boss invisible
    /// and starts a countdown. After 10 s, bossHp drops by one on every physics step whatever the
    /// player does. The screen fills with lasers, dashers and feathers until the count reaches
    /// zero, which clears the phase.
    /// </summary>
    private void skill8()
    {
        float a = 7;
        if (fightingTime > a + 3f)
        {
			// At a 0.02 s fixed step, 1500 HP lasts 30 s and the displayed count falls by 0.5 per
			// second.
			bossHp--;//Boss減少血量

			// Example: 1234 HP reads as 12.34.
			timeText.text = (bossHp / 100f).ToString();


			//技能破解
			if (bossHp <= 0)
			{
				// Same break sequence as OnTriggerStay2D, done here because the boss is tagged
				// foreGround and cannot be hit. Phase nine setup is scheduled 2 s later.
				GameFunction.Instance.DeadAnime (gameObject, 5f);
				SourceFunction.Instance.BossDeadBombSound ();

				skillStar [skillAmount - skill].SetActive (false);
				for (int i = 0; i < 20; i++) {
					Instantiate (GameFunction.Instance.item_heart,
						new Vector3 (transform.position.x + Random.Range (-1f, 1f), transform.position.y + Random.Range (-1f, 1f), 0),
						Quaternion.Euler (0, 0, 0));
					Instantiate (GameFunction.Instance.item_star,
						new Vector3 (transform.position.x + Random.Range (-1f, 1f), transform.position.y + Random.Range (-1f, 1f), 0),
						Quaternion.Euler (0, 0, 0));
				}

				skill++;

				BlackBG.SetActive (false);
				Invoke ("skill9Setting", 2f);
				GameFunction.Instance.ClearEnemy ();
				fightingTime = 0;
				spelling = 0f;
				for (int i = 0; i < 3; i++) {
					loopShot [i] = 0;
					loopTime [i] = 0;
					speed [i] = 0;
					angle [i] = 0;
				}
				moveLoopTime = 0;
				moveToX = 3.2f;
				moveToY = 0f;
				gameObject.GetComponent<GhostEffect> ().openGhostEffect = true;
				gameObject.tag = "Boss";

				timeText.gameObject.SetActive (false);

				// Restores full alpha, since afterDash made the boss invisible. The parent is
				// placed above the stage at (3.2, 5.5) so skill9_2 can ease it down.
				GetComponent<SpriteRenderer> ().color = new Vector4 (1, 1, 1, 1);
				parent.transform.position = new Vector3 (3.2f, 5.5f, 0);
			}
			 
			loopTime [0] += Time.deltaTime;
			loopTime [1] += Time.deltaTime;

			// Each volley sends one laser leftward from the right edge (upper half) and one
			// rightward from the left edge (lower half). The loopShot[1] toggle adds a dasher on
			// alternating sides.
			if (loopTime [0] >= speed [0]) {
				clone = objPool.GetInstance().GetObj(laser, new Vector3(Random.Range(8f, 10f), Random.Range(0f, 4.2f), 0), Quaternion.Euler(0, 0, Random.Range(175f, 185f)));
				// Sets endTime on each laser's LaserAttack to 4.
				clone.GetComponent<LaserAttack> ().endTime = 4;
				if (loopShot [1] == 1) {
					objPool.GetInstance().GetObj(skill08Dasher[1], new Vector3(Random.Range(8f, 10f), Random.Range(-4.2f, 4.2f), 0), Quaternion.Euler(0, 0, Random.Range(175f, 185f)));
					SourceFunction.Instance.BossDeadBombSound ();
				}

				clone = objPool.GetInstance().GetObj(laser, new Vector3(Random.Range(-8f, -10f), Random.Range(-4.2f, 0f), 0), Quaternion.Euler(0, 0, Random.Range(-5f, 5f)));
				clone.GetComponent<LaserAttack> ().endTime = 4;
				if (loopShot [1] == 0) {
					objPool.GetInstance().GetObj(skill08Dasher[1], new Vector3(Random.Range(-8f, -10f), Random.Range(-4.2f, 4.2f), 0), Quaternion.Euler(0, 0, Random.Range(-5f, 5f)));
					SourceFunction.Instance.BossDeadBombSound ();
				}

				if (loopShot [1] == 0)
					loopShot [1] = 1;
				else if (loopShot [1] == 1)
					loopShot [1] = 0;

				// The interval shrinks by 0.04 per volley and stops at 0.3. From 1 s this takes 18
				// volleys: after 17 it is 0.32, and the next step clamps to 0.3.
				speed [0] = Mathf.Clamp (speed [0] - 0.04f, 0.3f, 1);
				loopTime [0] = 0;
			}

			// The random threshold is drawn again on every step, so the feather pair spawns after
			// roughly 0.9 to 1.1 s.
			if (loopTime [1] >= 1f + Random.Range (-0.1f, 0.1f)) {
				Vector3 worldPos = new Vector3 (Random.Range (-6.3f, 6.3f), Random.Range (4.2f, 5f), 0);
				objPool.GetInstance().GetObj(skill08feather[0], worldPos, Quaternion.Euler(0, 0, 0));
				worldPos = new Vector3 (Random.Range (-6.3f, 6.3f), Random.Range (4.2f, 5f), 0);
				objPool.GetInstance().GetObj(skill08feather[0], worldPos, Quaternion.Euler(0, 0, 0));
				loopTime [1] = 0;
			}
			
        }

        // The dash trigger fires once per phase. afterDash's phase eight case then spawns four
        // dashers and begins the countdown.
        if (fightingTime > a)
        {
            if (loopShot[0] == 0)
            {
                GetComponent<Animator> ().SetTrigger ("dashReady");

                loopShot [0]++;
            }
        }

		
        }
    //Skill08-----------------------------------------------------------
    

    //Skill09-----------------------------------------------------------
    private void skill9Setting()
    {
        // Phase nine setup: sets HP to 1800, a volley interval of 0.1 s, a spin step of 16 degrees
        // and a start angle of 90, plus the dark background, portrait and feather effect.
        setBossHp(1800);
        moveToX = 3.2f;
        moveToY = 0f;
        speed[0] = 0.1f;
        speed[1] = 16f;
        BlackBG.SetActive(true);
        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);

        Instantiate(PS_feather[1], transform.position, transform.rotation);
        angle[0] = 90;
        length[0] = 1;
    }
    /// <summary>
    /// After 7 s, on every speed[0] interval, it fires two fans of S6skill09Tail bullets from the
    /// boss and parents each bullet under skill09bullet[2] or skill09bullet[3]. The fans turn 45
    /// and 22.5 degrees further per volley, and each bullet is given its own speed. Before that the
    /// boss eases onto the stage.
    /// </summary>
    private void skill9()
    {


        float a =7f;
        float angle0 = 45f;
        float angle1 = 0f;

        if (fightingTime > a )
        {
            loopTime[0] += Time.deltaTime;

            if (loopTime[0] >= speed[0])
            {
                 SourceFunction.Instance.shotBulletsSound();

                // The base angle is 45 degrees times the volley count, plus the z component of
                // skill09bullet[2]'s rotation quaternion, wrapped into 0 to 360.
                angle1 = Mathf.Repeat((angle0 * loopShot[0]) +
                    skill09bullet[2].transform.rotation.z, 360f);

                clone = objPool.GetInstance().GetObj(skill09bullet[1], transform.position, Quaternion.Euler(0, 0, angle1));
                S6skill09Tail tail = clone.AddComponent<S6skill09Tail>();
                tail.moveSpeed = 3;
                tail.turnBackTiming = 2;
                // Parenting the bullet moves it with that object's transform.
                clone.gameObject.transform.parent = skill09bullet[2].transform;
                clone = objPool.GetInstance().GetObj(skill09bullet[1], transform.position, Quaternion.Euler(0, 0, angle1));
                tail = clone.AddComponent<S6skill09Tail>();
                tail.moveSpeed = 1.25f;
                tail.turnBackTiming = 2;
                clone.gameObject.transform.parent = skill09bullet[2].transform;

                // i = 0 and i = 1 give mirrored offsets (+5/-5, +8/-8, +10/-10 degrees), so each
                // fan is symmetric around the base angle.
                for (int i = 0; i < 2; i++)
                {
                    clone = objPool.GetInstance().GetObj(skill09bullet[1], transform.position, Quaternion.Euler(0, 0, 5 - 10 * i + angle1));
                    tail = clone.AddComponent<S6skill09Tail>();
                    tail.moveSpeed = 2.7f;
                    tail.turnBackTiming = 2;
                    clone.gameObject.transform.parent = skill09bullet[2].transform;
                    clone = objPool.GetInstance().GetObj(skill09bullet[1], transform.position, Quaternion.Euler(0, 0, 8 - 16 * i + angle1));
                    tail = clone.AddComponent<S6skill09Tail>();
                    tail.moveSpeed = 2.35f;
                    tail.turnBackTiming = 2;
                    clone.gameObject.transform.parent = skill09bullet[2].transform;
                    clone = objPool.GetInstance().GetObj(skill09bullet[1], transform.position, Quaternion.Euler(0, 0, 10 - 20 * i + angle1));
                    tail = clone.AddComponent<S6skill09Tail>();
                    tail.moveSpeed = 2f;
                    tail.turnBackTiming = 2;
                    clone.gameObject.transform.parent = skill09bullet[2].transform;
                    clone = objPool.GetInstance().GetObj(skill09bullet[1], transform.position, Quaternion.Euler(0, 0, 8 - 16 * i + angle1));
                    tail = clone.AddComponent<S6skill09Tail>();
                    tail.moveSpeed = 1.6f;
                    tail.turnBackTiming = 2;
                    clone.gameObject.transform.parent = skill09bullet[2].transform;

                }


                // The second fan turns half as fast, 22.5 degrees per volley, and uses
                // skill09bullet[3] for both its offset and its parent.
                angle1 = Mathf.Repeat((angle0 / 2 * loopShot[0]) +
                    skill09bullet[3].transform.rotation.z, 360f);

                clone = objPool.GetInstance().GetObj(skill09bullet[0], transform.position, Quaternion.Euler(0, 0, angle1));
                clone.AddComponent<S6skill09Tail>().moveSpeed = 4.5f;
                clone.gameObject.transform.parent = skill09bullet[3].transform;
                clone = objPool.GetInstance().GetObj(skill09bullet[0], transform.position, Quaternion.Euler(0, 0, angle1));
                clone.AddComponent<S6skill09Tail>().moveSpeed = 1.8f;
                clone.gameObject.transform.parent = skill09bullet[3].transform;

                for (int j = 0; j < 2; j++)
                {
                    clone = objPool.GetInstance().GetObj(skill09bullet[0], transform.position, Quaternion.Euler(0, 0, 2.2f - 4.4f * j + angle1));
                    clone.AddComponent<S6skill09Tail>().moveSpeed = 4.28f;
                    clone.gameObject.transform.parent = skill09bullet[3].transform;
                    clone = objPool.GetInstance().GetObj(skill09bullet[0], transform.position, Quaternion.Euler(0, 0, 3.75f - 7.5f * j + angle1));
                    clone.AddComponent<S6skill09Tail>().moveSpeed = 4.05f;
                    clone.gameObject.transform.parent = skill09bullet[3].transform;
                    clone = objPool.GetInstance().GetObj(skill09bullet[0], transform.position, Quaternion.Euler(0, 0, 4.8f - 9.6f * j + angle1));
                    clone.AddComponent<S6skill09Tail>().moveSpeed = 3.8f;
                    clone.gameObject.transform.parent = skill09bullet[3].transform;
                    clone = objPool.GetInstance().GetObj(skill09bullet[0], transform.position, Quaternion.Euler(0, 0, 6f - 12f * j + angle1));
                    clone.AddComponent<S6skill09Tail>().moveSpeed = 3.525f;
                    clone.gameObject.transform.parent = skill09bullet[3].transform;
                    clone = objPool.GetInstance().GetObj(skill09bullet[0], transform.position, Quaternion.Euler(0, 0, 7 - 14 * j + angle1));
                    clone.AddComponent<S6skill09Tail>().moveSpeed = 3.25f;
                    clone.gameObject.transform.parent = skill09bullet[3].transform;
                    clone = objPool.GetInstance().GetObj(skill09bullet[0], transform.position, Quaternion.Euler(0, 0, 7.5f - 15 * j + angle1));
                    clone.AddComponent<S6skill09Tail>().moveSpeed = 3f;
                    clone.gameObject.transform.parent = skill09bullet[3].transform;
                    clone = objPool.GetInstance().GetObj(skill09bullet[0], transform.position, Quaternion.Euler(0, 0, 7 - 14 * j + angle1));
                    clone.AddComponent<S6skill09Tail>().moveSpeed = 2.7f;
                    clone.gameObject.transform.parent = skill09bullet[3].transform;
                    clone = objPool.GetInstance().GetObj(skill09bullet[0], transform.position, Quaternion.Euler(0, 0, 6 - 12 * j + angle1));
                    clone.AddComponent<S6skill09Tail>().moveSpeed = 2.4f;
                    clone.gameObject.transform.parent = skill09bullet[3].transform;
                    clone = objPool.GetInstance().GetObj(skill09bullet[0], transform.position, Quaternion.Euler(0, 0, 4.4f - 8.8f * j + angle1));
                    clone.AddComponent<S6skill09Tail>().moveSpeed = 2.1f;
                    clone.gameObject.transform.parent = skill09bullet[3].transform;
                  
                }
                
                    
                loopTime[0] = 0;
                loopShot[0]++;

            }
          

        }

        else if (fightingTime > 3f)
        {
            GetComponent<Animator>().SetBool("drop", false);
            
        }

        else if (fightingTime < 3f)
        {
            // During the first 3 s the parent eases to (3.2, 0) with the drop animation on.
            parent.transform.position = Vector3.Lerp(parent.transform.position, new Vector3(3.2f, 0, 0), 2 * Time.deltaTime);
            GetComponent<Animator>().SetBool("drop", true);
        }

    }

    /// <summary>
    /// Phase nine's spinning attack. After 4.5 s, each volley fires from four points set 90 degrees
    /// apart around the boss, two bullets per point. The pattern spins by speed[1] degrees per
    /// volley, and its radius swings back and forth over time. The bullets get faster and the
    /// volleys more frequent as HP falls.
    /// </summary>
    private void skill9_2()
    {
        if (fightingTime > 4.5f)
        {
            loopTime[0] += Time.deltaTime;
            if (loopTime[0] > speed[0])
            {
                // Scales from 1.5 at full HP to 2.0 at zero. At half HP it is 1.75.
                float bulletspeed = 1.5f + 0.5f * (1 - (float)bossHp / (float)bossMaxHp);
                SourceFunction.Instance.shotBulletsSound();
                // PingPong over 5 minus 2.5 swings between -2.5 and 2.5 over a 10 s period. A
                // negative radius places the emitters on the opposite side.
                length[0]= Mathf.PingPong(Time.time, 5)-2.5f;
                angle[0] = Mathf.Repeat(angle[0] + speed[1], 360);

                for (int i = 0; i < 4; i++)
                {
                    float lengthX = length[0] * Mathf.Cos((angle[0] + 90 * i) * Mathf.Deg2Rad);
                    float lengthY = length[0] * Mathf.Sin((angle[0] + 90 * i) * Mathf.Deg2Rad);
                    Vector3 worldPos = (new Vector3(lengthX, lengthY, 0)) + transform.position;
                    for (int y = 0; y < 2; y++)
                    {
                        // For y = 0 and y = 1 the offsets are -4 and 0 degrees from the arm's
                        // direction. The second bullet is 0.1 faster.
                        clone = objPool.GetInstance().GetObj(bulletBlue, worldPos, Quaternion.Euler(0, 0, angle[0] + 4f * (y - 1) + 90 * i));
                        clone.GetComponent<SpriteRenderer>().sprite = bulletColor[i];
                        clone.AddComponent<forwardMove>().moveSpeed = bulletspeed + y * 0.1f;
                    }
                }
 
                // Below half HP the spin step drops by 0.6 per volley, from +16 down to -16, so
                // after about 54 volleys the pattern spins the other way.
                if ((float)bossHp / (float)bossMaxHp < 0.5f)
                {
                    speed[1] = Mathf.Clamp(speed[1] - 0.6f, -16f, 16f);
                }
                // Interval for the next volley: 0.1 s at full HP, 0.09 at half and 0.08 at zero.
                // The first volley still uses the 0.1 from skill9Setting.
                speed[0] = 0.1f - 0.02f * (1 - (float)bossHp / (float)bossMaxHp);
                skill09bullet[4].SetActive(true);
                // Refreshed on every volley, so the attack animation stays on for the whole phase.
                spelling = 10;

                loopTime[0] = 0;
            }
        }
        else if (fightingTime > 2f)
        {
            GetComponent<Animator>().SetBool("drop", false);

        }
        else if (fightingTime < 2f)
        {
            // During the first 2 s the parent eases onto (3.2, 0) with the drop animation on.
            parent.transform.position = Vector3.Lerp(parent.transform.position, new Vector3(3.2f, 0, 0), 2 * Time.deltaTime);
            GetComponent<Animator>().SetBool("drop", true);
        }
    }
    //Skill09-----------------------------------------------------------


    private float fightingTime;

    /// <summary>
    /// Every looptime seconds, picks a new hover point within ±0.9 of the parent, clamped to x 1.5
    /// to 4.2 and y -2 to 2. Its timer moveLoopTime also controls returnAction's pull-back.
    /// </summary>
    private void randomMove(float looptime)
    {
        moveLoopTime += Time.deltaTime;
        if (moveLoopTime > looptime)
        {
            float lengthX = Random.Range(-0.9f, 0.9f);
            float lengthY = Random.Range(-0.9f, 0.9f);
            moveToX = Mathf.Clamp((parent.transform.position.x + lengthX), 1.5f, 4.2f);
            moveToY = Mathf.Clamp((parent.transform.position.y + lengthY), -2f, 2f);
            moveLoopTime = 0;
        }
    }

    /// <summary>
    /// Eases the parent toward (moveToX, moveToY) by covering twice the step's share of the
    /// remaining distance, for example 4 percent per step at 0.02 s. It also sets the back and
    /// forward animation bools from the direction of travel.
    /// </summary>
    private void moveAction()
    {

        parent.transform.position = Vector3.Lerp(parent.transform.position, new Vector3(moveToX, moveToY, 0), 2 * Time.deltaTime);

        // A 0.07 dead zone stops the bools from flickering near the target. While spelling is
        // positive both bools stay off so the attack pose shows.
        if ((parent.transform.position.x - moveToX) < -0.07f && spelling<=0)
            GetComponent<Animator>().SetBool("back", true);
        else
            GetComponent<Animator>().SetBool("back", false);

        if ((parent.transform.position.x - moveToX) > 0.07f && spelling <= 0)
            GetComponent<Animator>().SetBool("forward", true);
        else
            GetComponent<Animator>().SetBool("forward", false);
    }
    /// <summary>
    /// Finishes a dash for the current phase. In most phases, while HP remains, it makes the boss
    /// unhittable (tag foreGround), repositions it and starts the 2.5 s returnTime countdown. Phase
    /// eight instead makes the boss invisible and starts the survival countdown.
    /// </summary>
    private void afterDash()
    {
        switch (skill)
        {
            // Phases two and three restart the boss above the screen at (4.65, 6), aimed at (3,
            // 5), with the drop animation for the descent returnAction handles.
            case 2:
                if (bossHp > 0)
                {
                    gameObject.tag = "foreGround";
                    parent.transform.position = new Vector3(4.65f, 6, 0);
                    moveToX = 3;
                    moveToY = 5;
                    GetComponent<Animator>().SetBool("drop", true);
                    returnTime = 2.5f;
                    Instantiate(PS_feather[0], new Vector3(0, 0, 0), transform.rotation);
                }
                break;

            case 3:
                if (bossHp > 0)
                {
                    gameObject.tag = "foreGround";
                    parent.transform.position = new Vector3(4.65f, 6, 0);
                    moveToX = 3;
                    moveToY = 5;
                    GetComponent<Animator>().SetBool("drop", true);
                    returnTime = 2.5f;
                    Instantiate(PS_feather[0], new Vector3(0, 0, 0), transform.rotation);
                }
                break;

            // Phase four moves the boss off to the right at x 8. returnAction then holds it there
            // until returnTime runs out.
            case 4:
                if (bossHp > 0)
                {
                    gameObject.tag = "foreGround";
                    parent.transform.position = new Vector3(8, 0, 0);
                    returnTime = 2.5f;
                    Instantiate(PS_feather[0], new Vector3(0, 0, 0), transform.rotation);
                }
                break;
            // Four pooled dashers leave at 95, 160, 200 and 265 degrees. Setting alpha to 0 hides
            // the boss, and Hurts/NoHurts keep that alpha.
            case 8:
                gameObject.tag = "foreGround";
                objPool.GetInstance().GetObj(skill08Dasher[0], transform.position, Quaternion.Euler(0, 0, 95));
                objPool.GetInstance().GetObj(skill08Dasher[0], transform.position, Quaternion.Euler(0, 0, 160));
                objPool.GetInstance().GetObj(skill08Dasher[0], transform.position, Quaternion.Euler(0, 0, 200));
                objPool.GetInstance().GetObj(skill08Dasher[0], transform.position, Quaternion.Euler(0, 0, 265));
                GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 0);
                gameObject.GetComponent<GhostEffect>().openGhostEffect = false;
                Instantiate(PS_feather[0], new Vector3(0, 0, 0), transform.rotation);
               
                // This HP becomes the survival countdown, and the text starts at 1500 / 100 = 15.
                setBossHp(1500);

                timeText.gameObject.SetActive(true);
                timeText.text = (bossMaxHp / 100f).ToString();

                break;
           // Phases without their own case move the boss to x 6.8 while HP remains.
           default:
                if (bossHp > 0)
                {
                    gameObject.tag = "foreGround";
                    parent.transform.position = new Vector3(6.8f, 0, 0);
                    returnTime = 2.5f;
                    Instantiate(PS_feather[0], new Vector3(0, 0, 0), transform.rotation);
                }
                break;
                
        }

    }
    /// <summary>
    /// Uses returnTime to step the boss back after a dash. Phases two and three drift toward the
    /// hover point at a slower 0.5 factor while hittable. Phases four and nine stay unhittable
    /// until the timer runs out and then become hittable again.
    /// </summary>
    private void returnAction()
    {
        switch (skill)
        {
            case 2:

			returnTime -= Time.deltaTime;
			
			// The slow drift only happens while moveLoopTime is zero or less, the value phase
			// breaks leave it at.
			if (returnTime > 0f && moveLoopTime <= 0)
			{
				gameObject.tag = "Boss";
				GetComponent<Animator>().SetBool("drop", true);
				GetComponent<Animator>().SetBool("back", false);
				GetComponent<Animator>().SetBool("forward", false);
				parent.transform.position = Vector3.Lerp(parent.transform.position, new Vector3(moveToX, moveToY, 0), 0.5f * Time.deltaTime);
			}
			if (returnTime < 0)
			{
				GetComponent<Animator>().SetBool("drop", false);
			}
                break;

            case 3:

                returnTime -= Time.deltaTime;
				
			if (returnTime > 0f && moveLoopTime <= 0)
			{
				gameObject.tag = "Boss";
				GetComponent<Animator>().SetBool("drop", true);
				parent.transform.position = Vector3.Lerp(parent.transform.position, new Vector3(moveToX, moveToY, 0), 0.5f * Time.deltaTime);
			}
			if (returnTime < 0)
			{
				GetComponent<Animator>().SetBool("drop", false);
			}
                break;

            // During the 2.5 s the boss is held unhittable with its target at x 8. Afterwards it
            // is tagged Boss, sent to (4, 0), and the step goes back to 4 so skill4's next dash
            // can trigger.
            case 4:

                returnTime -= Time.deltaTime;

                if (returnTime > 0f &&moveLoopTime <= 0)
                {
                    GetComponent<Animator>().ResetTrigger("dashReady");
                    gameObject.tag = "foreGround";
                    moveToX = 8;
                    moveToY = 0;
                }

                if (returnTime < 0)
                {
                    gameObject.tag = "Boss";
                    moveToX = 4;
                    moveToY = 0;
                    loopShot[0] = 4;
                }
                break;
            // Phase nine's version keeps the boss unhittable at (3.2, 0) in the drop pose until
            // the timer expires.
            case 9:
           
                returnTime -= Time.deltaTime;

                if (returnTime > 0)
                {
                    GetComponent<Animator>().ResetTrigger("dashReady");
                    gameObject.tag = "foreGround";
                    moveToX = 3.2f;
                    moveToY = 0;
                    GetComponent<Animator>().SetBool("drop", true);
                }

                if (returnTime < 0)
                {
                    gameObject.tag = "Boss";
                    GetComponent<Animator>().SetBool("drop", false);
                }
                break;
        }
    }
    
    //get Target angle
    public float GetAngle(Vector3 cPos, Vector3 tPos)
    {
        // If the positions share x and y, it returns 0 without computing an angle, since a
        // zero-length vector would give a division by zero.
        if (cPos.x == tPos.x && cPos.y == tPos.y)
        {
            return 0;
        }

        tPos -= cPos; //描述向量
        // Acos only gives 0 to 180 degrees, so below the x axis the angle is reflected to 360 - c.
        // Example: a target offset of (-1, -1) gives c = 135, returned as 225.
        float c = Mathf.Acos(tPos.x / tPos.magnitude) * Mathf.Rad2Deg; //將弧度轉為角度

        if (tPos.y < 0)
        {          //象限分界
            return 360 - c; //象限計算
        }
        else
        {
            return c;
        }
    }
    //Bullets shot to target
    private void TargetShoot(Vector3 pos, GameObject bullets, float angle, float speed)
    {
        // A pooled bullet at the given angle, moved by forwardMove at the given speed, with a
        // BounceMove_Wall limit of 2.
        clone = objPool.GetInstance().GetObj(bullets, pos, Quaternion.Euler(0, 0, angle));
        forwardMove move = clone.AddComponent<forwardMove>();
        move.moveSpeed = speed;
        move.normalized = false;
        clone.AddComponent<BounceMove_Wall>().countMax = 2;
    }

    /// <summary>
    /// Spawns the feather effect at the boss. Setting methods call it through Invoke with a delay.
    /// </summary>
    private void attackEF()
    {
        Instantiate(PS_feather[1], transform.position, transform.rotation);
    }

    //Set bossHp
    private void setBossHp(int hpMax)
    {
        // With cheating on, every phase gets 40 HP whatever value is asked for. bossHp is always
        // refilled to the new maximum.
        if (GameFunction.Instance.cheating)
        {
            bossMaxHp = 40;
        }
        else
        {
            bossMaxHp = hpMax;
        }
        bossHp = bossMaxHp;
    }

    //Hurt effects
    private void Hurts()
    {
        // Turns the boss red while keeping its current alpha, so the invisible phase-eight boss
        // stays invisible. NoHurts undoes the tint 0.05 s later.
        GetComponent<SpriteRenderer>().color = new Vector4(1, 0.5f, 0.5f, GetComponent<SpriteRenderer>().color.a);
        Invoke("NoHurts", 0.05f);
    }
    /// <summary>
    /// Restores white, keeping alpha. While hurtTime is still positive it schedules another red
    /// flash, giving a 10 Hz blink that ends about 0.1 s after the last hit.
    /// </summary>
    private void NoHurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, GetComponent<SpriteRenderer>().color.a);
        if (hurtTime > 0)
        {
            Invoke("Hurts", 0.05f);
        }
    }
    /// <summary>
    /// Final teardown: hides both backgrounds, clears the attack animation, plays the death effect
    /// and sound, returns control to the stage, and destroys the boss together with its parent.
    /// </summary>
    private void Dead()
    {
        BlackBG.SetActive(false);
        BossBG.SetActive(false);
        spelling = 0f;
        GameFunction.Instance.DeadAnime(gameObject, 8f);
        SourceFunction.Instance.BossDeadBombSound();

        // Clearing bossFighting stops FixedUpdate's phase logic. dialogSchedule is set to 48 on
        // Stage6Function.
        Stage6Function.Instance.bossFighting = false;
        Stage6Function.Instance.dialogSchedule = 48;
        Destroy(parent);
        Destroy(gameObject);
    }
}
