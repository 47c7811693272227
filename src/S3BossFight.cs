/*
 * Drives the stage 3 boss fight as a sequence of phases indexed by skill. While the game is
 * playing and the stage reports the fight as active, Update advances the timers and calls the
 * attack routine for the current phase. OnTriggerStay2D takes damage from player bullets; when hit
 * points reach zero it bumps skill and reconfigures the next phase. The phase routines share
 * fields: fightingTime counts up, loopTime is what it is compared with, loopShot marks the
 * sub-step, MoveToX/MoveToY is the drift target, and spelling keeps the attack animation on. After
 * the last phase the boss emits particles, and Dead ends the fight 1.5 s later.
 */
using UnityEngine;
using UnityEngine.UI;

public class S3BossFight : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Start; forkBulletParentMove reads it in its own Start to pick a side,
    /// so those bullets need this boss to have started first.
    /// </summary>
    public static S3BossFight Instance;

    public GameObject Tachie;
    public int bossMaxHp = 1000;
    public int bossHp = 1000;
    public Image Hpbar;

    int skillAmount = 6;
    /// <summary>
    /// Six star markers, laid out by case 0 from y = 3.4 down to 1.4 in steps of 0.4; one is hidden
    /// per defeated phase.
    /// </summary>
    GameObject[] skillStar = new GameObject[6];
    /// <summary>
    /// Seconds left during which the Animator's attack bool is held true; phase code sets it and
    /// Update counts it down.
    /// </summary>
    float spelling=0;
    /// <summary>
    /// Seconds accumulated in the fight; most phase routines compare it with loopTime and reset it
    /// when they act.
    /// </summary>
    public float fightingTime;
    /// <summary>
    /// Either a wait before the next action or, in skill1, a period used with a modulo.
    /// </summary>
    public float loopTime=1;
    public int skill;
    public GameObject skillStarPic;
    /// <summary>
    /// Sub-step within a phase's cycle, e.g. 0 = lunge and 1 = strike in skill6 and skill7; reset
    /// to 0 on each phase change.
    /// </summary>
    public int loopShot;
    public GameObject BlackBG;

    public float MoveToX=4;
    public float MoveToY=1;

    [Header("Skill1-forkBullet01")]
    public ObjectPool forkBullet01;

    [Header("Skill2-biteBullet01")]
    public ObjectPool biteBullet01;

    [Header("Skill3-forkBullet02")]
    public ObjectPool forkBullet02;

    [Header("Skill5-forkBullet03")]
    public ObjectPool forkBullet03;

    [Header("Skill6")]
    public GameObject biteTooth;
    float bitePosX;

    [Header("Skill7")]
    public GameObject forkBullet07;
    public GameObject whiteBall;
    public ParticleSystem explosion;

    [Header("onOff-Shark")]
    public GameObject shark03;
    public GameObject blueBullet_goDown;
    public GameObject shark04;

    [Header("PopUp-Caution")]
    public GameObject tip_caution;

    float posX;
    /// <summary>
    /// Set by the first lunge of skill6 or skill7 and not cleared anywhere in this class, so the
    /// side streams of white bullets keep running for the rest of the fight.
    /// </summary>
    bool skill6Bite;
    /// <summary>
    /// Remaining hit-flash time: set to 0.1 s per hit, drained in Update, and checked by NoHurts to
    /// decide whether to flash again.
    /// </summary>
    float hurtTime;
    // Start is called before the first frame update
    void Start()
    {
        // The hp bar stays hidden until the first fighting frame, and particle emission stays off
        // until the final defeat turns it on.
        Instance = this;
        Hpbar.enabled = false;
        GetComponent<ParticleSystem>().enableEmission=false;

    }

    // Update is called once per frame
    void Update()

    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying&&stage3Function.Instance.bossFighting==true)
        {
            fightingTime += Time.deltaTime;

            // Clamp01 holds the flash timer at zero between hits instead of letting it go
            // negative.
            hurtTime = Mathf.Clamp01(hurtTime - Time.deltaTime);
            if (spelling > 0)
            {
                spelling -= Time.deltaTime;
                GetComponent<Animator>().SetBool("attack", true);
            }
            else
            {
                GetComponent<Animator>().SetBool("attack", false);
            }


            switch (skill)
            {
                // First fighting frame only: shows the bar, sets phase 1's hit points, lays out
                // the stars and moves on to skill 1 next frame.
                case 0:
                    Hpbar.enabled = true;
                    setBossHp(800);
                    spelling = 2;
                    MoveToX = 4;
                    MoveToY = 1;
                    // With skillAmount 6 the stars sit at y = 3.4, 3.0, 2.6, 2.2, 1.8 and 1.4; the
                    // array has six slots, so skillAmount must not exceed that.
                    for (int i = 0; i < skillAmount; i++)
                    {
                        skillStar[i] = objPool.GetInstance().GetObj(skillStarPic, new Vector3(5.8f, 3.4f - i * 0.4f, 0), Quaternion.Euler(0, 0, 0));
                    }
                    skill++;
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
                    skill7();
                    break;
                    
            }
            // Fill is the current fraction of the phase's maximum, e.g. 400 of 800 gives 0.5.
            Hpbar.fillAmount = (float)bossHp / (float)bossMaxHp;
        }

    }
    void skill1()
    {
        // Each phase routine pulls the boss 1% of the remaining distance toward MoveToX/MoveToY
        // per frame, so it eases in and slows near the target.
        transform.position = Vector3.Lerp(transform.position, new Vector3(MoveToX, MoveToY, 0), 0.01f);
        // The first volley comes once fightingTime passes 1 s. After that loopShot is 1, and
        // fightingTime % 6 <= deltaTime fires on the frame crossing each multiple of 6 s: near 6,
        // 12, 18 s.
        if (fightingTime > 1 && loopShot == 0)
        {
            forkBullet01.ReUse(transform.position, transform.rotation);
            SourceFunction.Instance.shotBulletsSound();
            MoveToX = 4;
            MoveToY = 1;
            loopTime = 6;
            loopShot += 1;
        }
        else if (fightingTime > 1 && loopShot == 1 && fightingTime % loopTime <= Time.deltaTime)
        {
            spelling = 2;
            forkBullet01.ReUse(transform.position, transform.rotation);
            SourceFunction.Instance.shotBulletsSound();
            // Flips the drift target between y = 1 and y = -1, so consecutive volleys come from
            // alternate heights.
            MoveToY *= -1;
        }
    }
    void skill2()
    {
        transform.position = Vector3.Lerp(transform.position, new Vector3(MoveToX, MoveToY, 0), 0.01f);
        // The caution marker shows during the last 3 s before each strike and follows the player's
        // x along the bottom; with loopTime 10 it appears once fightingTime passes 7.
        if (loopTime - fightingTime < 3)
        {
            tip_caution.SetActive(true);
            tip_caution.transform.position = new Vector3(MolaControl.Instance.transform.position.x, -3.1f, 0);
        }
        // The strike sends 14 sinking bullets up from below at the player's x, switches shark03 on
        // and places a pair of bite bullets at the left edge. The cycle then restarts with a 10 s
        // wait.
        if (fightingTime >= loopTime)
        {
            float biteX;
            for (int i = 0; i < 14; i++)
            {
                Instantiate(blueBullet_goDown, new Vector3(MolaControl.Instance.transform.position.x, -5, 0), Quaternion.Euler(0, 0, UnityEngine.Random.Range(0f, 360f)));
            }
            shark03.SetActive(true);
            SourceFunction.Instance.BossDeadBombSound();

            // One x is shared by the upper and lower bite so the pair lines up vertically.
            biteX = Random.Range(-8.5f, -8f);
            biteBullet01.ReUse(new Vector3(biteX, 1.65f, 0), transform.rotation);
            biteBullet01.ReUse(new Vector3(biteX, -3.6f, 0), transform.rotation);

            spelling = 2;
            loopTime = 10;
            fightingTime = 0;
            tip_caution.SetActive(false);
        }

    }
    void skill3()
    {
        transform.position = Vector3.Lerp(transform.position, new Vector3(MoveToX, MoveToY, 0), 0.01f);
        // Forces normal time speed on every frame of this phase.
        Time.timeScale = 1; 
        if (fightingTime >= loopTime)
        {
            forkBullet02.ReUse(new Vector3(transform.position.x, transform.position.y, 0), transform.rotation);
            // Invoke counts scaled time, so the second fork follows 0.5 s later; shotFork2 checks
            // skill, so it does nothing if the phase ended meanwhile.
            Invoke("shotFork2", 0.5f);
            SourceFunction.Instance.shotBulletsSound();
            MoveToX = 4;
            // Toggles the drift height: entering with 0 gives 2, then -2, 2, -2 on later volleys.
            if (MoveToY != 2)
            {
                MoveToY = 2;
            }
            else
            {
                MoveToY = -2;
            }
            loopTime = 6;
            fightingTime = 0;
            spelling = 2;
        }
    }
    void skill4()
    {
        transform.position = Vector3.Lerp(transform.position, new Vector3(MoveToX, MoveToY, 0), 0.01f);
        // After the phase's 3 s wait, shark04 is switched on; the activeInHierarchy test keeps
        // this from repeating while it stays active.
        if(fightingTime >= loopTime)
        {
            if(shark04.activeInHierarchy==false)
            {
                shark04.SetActive(true);
                tip_caution.SetActive(false);
            }
        }
        
    }
    void skill5()
    {
        transform.position = Vector3.Lerp(transform.position, new Vector3(MoveToX, MoveToY, 0), 0.01f);
        if (fightingTime >= loopTime)
        {
            // Three forks from the boss position, differing only in the z passed to ReUse.
            forkBullet03.ReUse(new Vector3(transform.position.x, transform.position.y, 0), transform.rotation);
            forkBullet03.ReUse(new Vector3(transform.position.x, transform.position.y, 1), transform.rotation);
            forkBullet03.ReUse(new Vector3(transform.position.x, transform.position.y, 2), transform.rotation);
            SourceFunction.Instance.shotBulletsSound();
            MoveToX = 4;
            if (MoveToY != 2)
            {
                MoveToY = 2;
            }
            else
            {
                MoveToY = -2;
            }
            fightingTime = 0;
            loopTime = 5.5f;
            spelling = 2;
        }
    }
    void skill6()
    {
        transform.position = Vector3.Lerp(transform.position, new Vector3(MoveToX, MoveToY, 0), 0.02f);
        // When loopShot is 0 the boss lunges toward where the player is, turning to face that way;
        // when it is 1 it fires a ShootAround call and four fans of yellow bullets, then waits 4
        // s.
        if (fightingTime >= loopTime)
        {
            if (loopShot == 0)
            {
                MoveToX = MolaControl.Instance.transform.position.x;
                MoveToY = MolaControl.Instance.transform.position.y;
                if (MoveToX > transform.position.x)
                {
                    // A negative x scale mirrors the boss to face right when the target lies to
                    // its right; the hp bar is mirrored with it.
                    transform.localScale = new Vector3(-1, 1, 0);
                    Hpbar.transform.localScale = new Vector3(-1, 1, 0);
                }
                else
                {
                    transform.localScale = new Vector3(1, 1, 0);
                    Hpbar.transform.localScale = new Vector3(1, 1, 0);
                }
                Invoke("spellingAction", 1);
                fightingTime = 0;
                loopTime = 1.4f;
                loopShot += 1;
                skill6Bite = true;
            }
            if (loopShot == 1)
            {
                float shotAngle = UnityEngine.Random.Range(0, 90);
                BulletsFunction.Instance.ShootAround(transform.position, BulletsFunction.Instance.forwardBullet_red[0], 16, UnityEngine.Random.Range(0.5f, 1), UnityEngine.Random.Range(0, 45));
                for (int i = 0; i <= 3; i++)
                {
                    // Adding 90·i accumulates offsets 0, 90, 270 and 540, which modulo 360 are 0,
                    // 90, 270 and 180. The four fans therefore still point a quarter turn apart; a
                    // start of 30 gives 30, 120, 300 and 570 (210).
                    shotAngle += 90 * i;
                    BulletsFunction.Instance.TargetShoot(transform.position, BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle - 10, 1.1f, 0);
                    BulletsFunction.Instance.TargetShoot(transform.position, BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle - 7, 1.3f, 0);
                    BulletsFunction.Instance.TargetShoot(transform.position, BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle - 4, 1.5f, 0);
                    BulletsFunction.Instance.TargetShoot(transform.position, BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle, 1.7f, 0);
                    BulletsFunction.Instance.TargetShoot(transform.position, BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle + 4, 1.5f, 0);
                    BulletsFunction.Instance.TargetShoot(transform.position, BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle + 7, 1.3f, 0);
                    BulletsFunction.Instance.TargetShoot(transform.position, BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle + 10, 1.1f, 0);
                    BulletsFunction.Instance.TargetShoot(transform.position, BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle - 45, 0.9f, 0);
                }
                SourceFunction.Instance.shotBulletsSound();
                fightingTime = 0;
                loopTime = 4;
                loopShot = 0;
            }

        }
        // Time.time % 1 <= deltaTime holds on the frame crossing each whole second, so two white
        // bullets enter from x = 8 heading 180° about once a second.
        if (Time.time % 1 <= Time.deltaTime &&skill6Bite==true)
        {
            // PingPong keeps y in 2..3 and -3..-2, and each shot adds 0.25. Case 6 starts the
            // counters at 1 and 0, so the upper stream starts at its top (3) and the lower at its
            // bottom (-3).
            BulletsFunction.Instance.TargetShoot(new Vector3(8,Mathf.PingPong(skill6Conter,1f)+2,0), BulletsFunction.Instance.forwardBullet_white[0], 180, 1.5f, 0);
            BulletsFunction.Instance.TargetShoot(new Vector3(8, Mathf.PingPong(skill6Conter2, 1f) -3, 0), BulletsFunction.Instance.forwardBullet_white[0], 180, 1.5f, 0);
            skill6Conter += 0.25f;
            skill6Conter2 += 0.25f;
            SourceFunction.Instance.shotBulletsSound();
        }
    }
    float skill6Conter;
    float skill6Conter2;
    void skill7()
    {
        transform.position = Vector3.Lerp(transform.position, new Vector3(MoveToX, MoveToY, 0), 0.02f);
        if (fightingTime >= loopTime)
        {
            // Same lunge as skill6, but it drops a forkBullet07 at the boss and waits 1.3 s before
            // the bite.
            if (loopShot == 0)
            {
                MoveToX = MolaControl.Instance.transform.position.x;
                MoveToY = MolaControl.Instance.transform.position.y;
                if (MoveToX > transform.position.x)
                {
                    transform.localScale = new Vector3(-1, 1, 0);
                    Hpbar.transform.localScale = new Vector3(-1, 1, 0);
                }
                else
                {
                    transform.localScale = new Vector3(1, 1, 0);
                    Hpbar.transform.localScale = new Vector3(1, 1, 0);
                }
                Instantiate(forkBullet07, transform.position, transform.rotation);
                SourceFunction.Instance.shotBulletsSound();
                spelling = 1;
                fightingTime = 0;
                loopTime = 1.3f;
                loopShot += 1;
                skill6Bite = true;
            }
            else if (loopShot == 1)
            {
                // The bite lays an upper row of five teeth 0.7 apart at y + 1 and a lower row of
                // four, offset by 0.35, at y - 1, running the way the boss faces. For a boss at x
                // = 0 facing right that is 0, 0.7, 1.4, 2.1, 2.8 above and 0.35, 1.05, 1.75, 2.45
                // below.
                if (transform.localScale.x == -1)
                {
                    bitePosX = transform.position.x;
                    for (int i = 0; i < 5; i++)
                    {
                        Instantiate(biteTooth, new Vector3(bitePosX, transform.position.y + 1, 0), transform.rotation);
                        bitePosX += 0.7f;
                    }
                    bitePosX = transform.position.x;
                    for (int i = 0; i < 4; i++)
                    {
                        Instantiate(biteTooth, new Vector3(bitePosX + 0.35f, transform.position.y - 1, 0), transform.rotation);
                        bitePosX += 0.7f;
                    }
                }
                else if(transform.localScale.x == 1)
                {
                    bitePosX = transform.position.x;
                    for (int i = 0; i < 5; i++)
                    {
                        Instantiate(biteTooth, new Vector3(bitePosX, transform.position.y + 1, 0), transform.rotation);
                        bitePosX -= 0.7f;
                    }
                    bitePosX = transform.position.x;
                    for (int i = 0; i < 4; i++)
                    {
                        Instantiate(biteTooth, new Vector3(bitePosX - 0.35f, transform.position.y - 1, 0), transform.rotation);
                        bitePosX -= 0.7f;
                    }
                }
                GetComponent<Animator>().SetTrigger("sharkAttack");
                SourceFunction.Instance.shotBulletsSound();
                fightingTime = 0;
                // The next lunge comes 3.2 s after the bite.
                loopTime = 3.2f;
                loopShot = 0;
            }

        }
        // Same side streams as skill6, but checked against 0.1 s marks, so about ten pairs a
        // second, and shifted to 2.5..3.5 and -3.5..-2.5; the first pair comes at y = 3.5 and
        // -3.5.
        if (Time.time % 0.1f <= Time.deltaTime && skill6Bite == true)
        {
            BulletsFunction.Instance.TargetShoot(new Vector3(8, Mathf.PingPong(skill6Conter, 1f) + 2.5f, 0), BulletsFunction.Instance.forwardBullet_white[0], 180, 1.5f, 0);
            BulletsFunction.Instance.TargetShoot(new Vector3(8, Mathf.PingPong(skill6Conter2, 1f) - 3.5f, 0), BulletsFunction.Instance.forwardBullet_white[0], 180, 1.5f, 0);
            skill6Conter += 0.25f;
            skill6Conter2 += 0.25f;
            SourceFunction.Instance.shotBulletsSound();
        }
    }
    /// <summary>
    /// Called through Invoke 1 s after skill6's lunge, so the attack animation starts then.
    /// </summary>
    void spellingAction()
    {
        spelling = 2;
    }
    void shotFork2()
    {   
        // A pending call from phase 3 fires nothing once skill has moved past 3.
        if (skill == 3)
        {
            forkBullet02.ReUse(new Vector3(transform.position.x, transform.position.y, 1), transform.rotation);
            SourceFunction.Instance.shotBulletsSound();
        }
    }

    //For bulletAttack Function
    void OnTriggerStay2D(Collider2D col)
    {
        // Runs on each physics step of overlap; every call with a PlayerBullet costs 1 hp while
        // this object is tagged Boss.
        if (col.tag == "PlayerBullet")
        {
            if (gameObject.tag == "Boss")
            {
                bossHp -= 1;
                GameFunction.Instance.BubbleDead(col.gameObject);
                hurtTime = 0.1f;
                Invoke("Hurts", 0f);
            }
            // The death check is an equality test, so it fires when hp reaches exactly 0. After
            // case 7 no new maximum is set, so further hits take hp below zero and this block does
            // not run again.
            if (bossHp == 0)
            {
                GameFunction.Instance.DeadAnime(this.gameObject, 5);
                SourceFunction.Instance.BossDeadBombSound();
                // Uses skill before it is incremented: ending phase k hides star 6 - k. Phase 1
                // hides index 5 (y = 1.4) and phase 6 hides index 0 (y = 3.4), so the column
                // empties from the bottom up.
                skillStar[skillAmount - skill].SetActive(false);
                // Each defeat drops ten hearts and ten stars, scattered up to 1 unit sideways and
                // 2 units below the boss.
                for (int i = 0; i < 10; i++)
                {
                    Instantiate(GameFunction.Instance.item_heart, new Vector3(transform.position.x + Random.Range(-1f, 1f), transform.position.y + Random.Range(-2f, 0f), 0), Quaternion.Euler(0, 0, 0));
                    Instantiate(GameFunction.Instance.item_star, new Vector3(transform.position.x + Random.Range(-1f, 1f), transform.position.y + Random.Range(-2f, 0f), 0), Quaternion.Euler(0, 0, 0));
                }
                skill += 1;
                // Each case sets up the phase now in skill: it clears the previous phase's bullets
                // and actors, sets new hit points, and resets the shared timers and drift target.
                switch (skill)
                {
                    case 1:
                        GameFunction.Instance.ClearEnemy();
                        setBossHp(900);
                        break;
                    case 2:
                        forkBullet01.DestroyAll();
                        tip_caution.SetActive(true);
                        BlackBG.SetActive(true);
                        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), this.transform.rotation);
                        GameFunction.Instance.ClearEnemy();
                        setBossHp(1550);
                        fightingTime = 0;
                        // spelling sets how long the attack animation plays on phase entry; case 4's
                        // 99 keeps it on for the whole shark04 phase.
                        spelling = 3;
                        loopShot = 0;
                        // The first strike of phase 2 comes 3 s in; skill2 then switches to a 10 s
                        // cycle.
                        loopTime = 3;
                        MoveToX = 4;
                        MoveToY = 1;
                        break;
                    case 3:
                        biteBullet01.DestroyAll();
                        shark03.SetActive(false);
                        tip_caution.SetActive(false);
                        GameFunction.Instance.ClearEnemy();
                        BlackBG.SetActive(false);
                        setBossHp(1050);
                        fightingTime = 0;
                        // Phase 3's first fork comes after 1 s, and MoveToY 0 makes skill3's
                        // toggle send the boss to y = 2 first.
                        spelling = 10;
                        loopShot = 0;
                        loopTime = 1;
                        MoveToX = 4;
                        MoveToY = 0;
                        Time.timeScale = 1;
                        break;
                    case 4:
                        forkBullet02.DestroyAll();
                        tip_caution.SetActive(true);
                        // A fixed caution position for the shark04 phase instead of following the
                        // player.
                        tip_caution.transform.position =new Vector3(-5,0, 0);
                        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), this.transform.rotation);
                        BlackBG.SetActive(true);
                        GameFunction.Instance.ClearEnemy();
                        setBossHp(1750);
                        fightingTime = 0;
                        loopTime = 3;
                        loopShot = 0;
                        spelling = 99;
                        MoveToX = 4;
                        MoveToY = 0;
                        break;
                    case 5:
                        shark04.SetActive(false);
                        GameFunction.Instance.ClearEnemy();
                        BlackBG.SetActive(false);
                        setBossHp(1200);
                        fightingTime = 0;
                        spelling = 2;
                        loopShot = 0;
                        // Phase 5's first triple fork comes after 1 s, then every 5.5 s.
                        loopTime = 1;
                        MoveToX = 4;
                        MoveToY = 0;
                        break;
                    case 6:
                        BlackBG.SetActive(true);
                        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), this.transform.rotation);   
                        GameFunction.Instance.ClearEnemy();
                        forkBullet03.DestroyAll();
                        setBossHp(1300);
                        fightingTime = 0;
                        spelling = 2;
                        loopShot = 0;
                        // The first lunge comes 3.7 s into phase 6.
                        loopTime = 3.7f;
                        MoveToX = 4.2f;
                        MoveToY = 2;
                        skill6Conter = 1f;
                        skill6Conter2 = 0;
                        break;
                    case 7:
                        GetComponent<ParticleSystem>().enableEmission = true;
                        // Final defeat: nothing else is reset, and Dead runs 1.5 s later while the
                        // particles play.
                        Invoke("Dead", 1.5f);
                        break;
                }



            }

        }
    }
    /// <summary>
    /// Hurts and NoHurts alternate every 0.05 s, tinting the sprite (1, 0.5, 0.5) and back while
    /// keeping its alpha, until hurtTime has drained. A single 0.1 s hit gives about two tint
    /// cycles.
    /// </summary>
    void Hurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1f, 0.5f, 0.5f, GetComponent<SpriteRenderer>().color.a);
        Invoke("NoHurts", 0.05f);
    }
    void NoHurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, GetComponent<SpriteRenderer>().color.a);
        if (hurtTime > 0)
        {
            Invoke("Hurts", 0.05f);
        }
    }
    void setBossHp(int hpMax)
    {
        // With the cheating flag every phase gets 40 hp regardless of the argument; either way hp
        // restarts at its maximum.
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
    /// <summary>
    /// Invoked 1.5 s after the final defeat. It hands control back to the stage by clearing
    /// bossFighting and setting dialogSchedule to 50, then destroys the boss.
    /// </summary>
    void Dead()
    {
        BlackBG.SetActive(false);
        spelling = 0;
        GameFunction.Instance.ClearEnemy();
        GameFunction.Instance.DeadAnime(this.gameObject, 8);
        SourceFunction.Instance.BossDeadBombSound();
        stage3Function.Instance.bossFighting = false;
        stage3Function.Instance.dialogSchedule = 50;
        Destroy(this.gameObject);
    }
}
