/*
 * Runs a multi-phase boss fight. While the stage's boss-fight flag is off, the boss idles at full
 * health and its health bar is hidden. Once the flag is on, Update counts loopTime and dispatches
 * on skill, which steps from -1 through 5. Each attack method uses loopTime both to delay its
 * pattern and to fire at fixed intervals, while randomMove and moveAction steer the parent object
 * toward moveToX and moveToY. When a phase's health reaches zero, OnTriggerEnter2D removes one
 * skill star, drops hearts, advances skill, resets loopTime and sets up the next phase; the fifth
 * kill starts explosions and schedules Dead.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrangeBossFight : MonoBehaviour
{
    public GameObject Tachie;
    public Image Hpbar;

    public int bossMaxHp = 1;
    public int bossHp = 1;
    public int skill = -1;
    /// <summary>
    /// Number of skill stars spawned at setup; it also maps the current phase to the star removed
    /// when that phase ends.
    /// </summary>
    private int skillAmount = 5;
    private GameObject[] skillStar = new GameObject[6];
    public GameObject skillStarPic;
    public float[] angle = new float[3];
    /// <summary>
    /// Seconds since the current phase began; it is reset to 0 on each phase kill, and every
    /// attack's delays and fire intervals are measured from it.
    /// </summary>
    public float loopTime;

    private GameObject parent;
    public GameObject[] bullets = new GameObject[5];

    public GameObject BlackBG;
    public GameObject YellowWaterTop;
    public GameObject YellowWater;
    public GameObject MolaPlayer;

    public GameObject WhiteBall;
    private float moveToX;
    private float moveToY;
    private float moveLoopTime = 0;
    public float MoveDistance;
    public Vector3 target;

    /// <summary>
    /// Seconds left to hold the Spell animation; while it is above 0, moveAction also suppresses
    /// the Back and Forward poses. Spell-card phases set it to 99 to hold the pose through the
    /// whole phase.
    /// </summary>
    private float spelling;
    /// <summary>
    /// Remaining hit-flash time, kept within 0..1 by Update; NoHurts keeps re-queuing the red tint
    /// while it is above 0.
    /// </summary>
    private float hurtTime;

    // Start is called before the first frame update
    void Start()
    {
        moveToX = 3.5f;
        moveToY = 0;
        MoveDistance = 0.8f;
        angle[0] = 0f;
        // Movement is applied to this parent object, so the boss has to sit under a parent.
        parent = transform.parent.gameObject;
        skillAmount = 5;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // 顯示血條 且檢查戰鬥狀態
            if (Stage1Chapter.Instance.bossFight == false)
            {
                // Before the fight, health is held at full so the bar shows 100% the moment the
                // fight starts.
                bossHp = bossMaxHp;
                Hpbar.enabled = false;
                moveAction();
            }
            if (Stage1Chapter.Instance.bossFight == true)
            {
                // OnTriggerEnter2D counts a hit only while this object is tagged Boss, so bullets
                // landing before the fight do no damage.
                gameObject.tag = "Boss";
                loopTime += Time.deltaTime;
                Hpbar.enabled = true;
                // 各個技能設定
                if (spelling > 0)
                {
                    spelling -= Time.deltaTime;
                    GetComponent<Animator>().SetBool("Spell", true);
                }
                else { GetComponent<Animator>().SetBool("Spell", false); }
                hurtTime = Mathf.Clamp01(hurtTime - Time.deltaTime);
                switch (skill)
                {
                    // Setup step that runs for one frame. It stacks five stars 0.4 apart downward
                    // from y 3.4 (3.4, 3.0, 2.6, 2.2, 1.8), then moves to skill 0 with 500 health
                    // and a one-second spell pose. moveToX is pinned to the current x so the boss
                    // does not slide sideways at the start.
                    case -1:
                        // 技能星星 初始化設定
                        skillAmount = 5;
                        for (int i = 0; i < skillAmount; i++)
                        {
                            skillStar[i] = objPool.GetInstance().GetObj(skillStarPic, new Vector3(5.8f, 3.4f - (i * 0.4f), 0), Quaternion.Euler(0, 0, 0));
                        }
                        skill++;
                        setBossHp(500);
                        spelling = 1;
                        moveToX = parent.transform.position.x;
                        break;
                    case 0:
                        skill0();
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
                        // Final phase after the last kill: the boss object itself, not its parent,
                        // eases 4% per frame toward a point offset (+0.5, -0.5) from where it
                        // died, until Dead runs.
                        transform.position = Vector3.Lerp(transform.position, new Vector3(moveToX, moveToY, 0), 0.04f);
                        GetComponent<Animator>().SetTrigger("Back");
                        break;
                }
            }
            
        }
        // boss 血量顯示百分比
        Hpbar.fillAmount = (float)bossHp / (float)bossMaxHp;
    }


    void skill0()
    {
        randomMove(5);
        moveAction();
        // The modulo test is true on the frame where loopTime has just passed a multiple of the
        // interval. With deltaTime 0.016 and loopTime 0.255, 0.255 % 0.25 = 0.005 ≤ 0.016, so a
        // volley fires about every 0.25 s. Each 4-way ring is turned 10 degrees further than the
        // last, which makes the pattern spin.
        if (loopTime % 0.25f <= Time.deltaTime)
        {
            BulletsFunction.Instance.ShootAround(transform.position, bullets[0], 4, 3.5f, angle[0]);
            angle[0] += 10;
            SourceFunction.Instance.shotBulletsSound();
        }
        if (loopTime % 2 <= Time.deltaTime)
        {
            // Every 2 s, a 24-bullet ring is fired with a random starting angle from 0 to 90
            // degrees.
            BulletsFunction.Instance.ShootAround(transform.position, bullets[1], 24, 0, Random.Range(0f, 90f));
            SourceFunction.Instance.shotBulletsSound();
        }
    }
    void skill1()
    {
        moveAction();
        // BlackBG works as a once-per-phase latch. It is off when the phase starts, so this block
        // runs once after one second and is then skipped while the background is shown.
        if (loopTime >= 1 && !BlackBG.activeInHierarchy)
        {
            BlackBG.SetActive(true);
            Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);
            spelling = 99;
            GetComponent<Animator>().SetTrigger("Spell");
        }
        if (loopTime >= 3 && loopTime % 0.2f <= Time.deltaTime)
        {
            target = MolaPlayer.transform.position;
            // Aims at the player with a random spread of -30 to +10 degrees, then spawns the
            // bullet 0.5 units out along that direction; at 90 degrees the offset is (0, 0.5).
            angle[0] = GameFunction.Instance.GetAngle(transform.position, target) + Random.Range(-30f, 10f);
            float x = 0.5f * Mathf.Cos(angle[0] * Mathf.Deg2Rad);
            float y = 0.5f * Mathf.Sin(angle[0] * Mathf.Deg2Rad);
            Vector3 addPos = new Vector3(x, y, 1) + transform.position;
            Instantiate(bullets[2], addPos, Quaternion.Euler(0, 0, angle[0]));
            SourceFunction.Instance.shotBulletsSound();
        }
    }
    void skill2()
    {
        randomMove(5);
        moveAction();
        // Same volleys as skill0, but the ring spins the other way because the angle decreases,
        // and the two patterns start only after 2.5 s and 3.5 s.
        if (loopTime >= 2.5f && loopTime % 0.25f <= Time.deltaTime)
        {
            BulletsFunction.Instance.ShootAround(transform.position, bullets[0], 4, 3.5f, angle[0]);
            angle[0] -= 10;
            SourceFunction.Instance.shotBulletsSound();
        }
        if (loopTime >= 3.5f && loopTime % 2 <= Time.deltaTime)
        {
            BulletsFunction.Instance.ShootAround(transform.position, bullets[1], 24, 0, Random.Range(0f, 90f));
            SourceFunction.Instance.shotBulletsSound();
        }
    }
    void skill3()
    {
        moveAction();
        if (loopTime >= 1 && !BlackBG.activeInHierarchy)
        {
            BlackBG.SetActive(true);
            spelling = 99;
            GetComponent<Animator>().SetTrigger("Spell");
            Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);
        }
        // After 3 s, two bullets[2] spawn every 0.1 s at (+0.3, +0.6) from the boss, using its
        // rotation.
        if (loopTime >= 3 && loopTime % 0.1f <= Time.deltaTime)
        {
            Instantiate(bullets[2], new Vector3(transform.position.x + 0.3f, transform.position.y + 0.6f, 0), transform.rotation);
            Instantiate(bullets[2], new Vector3(transform.position.x + 0.3f, transform.position.y + 0.6f, 0), transform.rotation);
            SourceFunction.Instance.shotBulletsSound();
        }
    }
    void skill4()
    {
        moveAction();
        if (loopTime >= 1 && !BlackBG.activeInHierarchy)
        {
            BlackBG.SetActive(true);
            spelling = 99;
            GetComponent<Animator>().SetTrigger("Spell");
            Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);
        }
        GetComponent<Animator>().SetTrigger("Spell");
        if (loopTime >= 3 && loopTime % 0.45f <= Time.deltaTime)
        {
            // After 3 s, one bullets[2] appears every 0.45 s at a random x between -5.5 and 5.5,
            // at y 4.
            Instantiate(bullets[2], new Vector3(Random.Range(-5.5f, 5.5f), 4, 2), transform.rotation);
            SourceFunction.Instance.shotBulletsSound();
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "PlayerBullet" && gameObject.tag == "Boss") // 判斷是敵人被子彈打到
        {
            bossHp--;
            GameFunction.Instance.BubbleDead(col.gameObject);
            // hurtTime 0.1, with Hurts and NoHurts alternating every 0.05 s, gives a short red
            // flash that restarts on each hit.
            hurtTime = 0.1f;
            Invoke("Hurts", 0f);
            // Testing for exactly 0 holds because health only drops by one per hit and is refilled
            // on every phase change.
            if (bossHp == 0) // 判斷敵人死亡
            {
                GameFunction.Instance.DeadAnime(gameObject, 5f);
                SourceFunction.Instance.BossDeadBombSound();
                // 技能星星 消除
                skillStar[skillAmount - skill - 1].SetActive(false);
                for (int i = 0; i < 20; i++)
                {
                    Instantiate(GameFunction.Instance.item_heart, new Vector3(transform.position.x + Random.Range(-1f, 1f), transform.position.y + Random.Range(-1f, 1f), 0), Quaternion.Euler(0, 0, 0));
                }
                skill++;
                loopTime = 0;
                // Sets up the phase skill has just moved to; ClearEnemy wipes what is on screen
                // before the next pattern begins.
                switch (skill)
                {
                    case 1:
                        moveToX = 3.5f;
                        moveToY = 0;
                        GameFunction.Instance.ClearEnemy();
                        setBossHp(700);
                        // The yellow water objects appear from phase 1 on and are destroyed in
                        // Dead.
                        YellowWaterTop.SetActive(true);
                        YellowWater.SetActive(true);
                        moveLoopTime = 0;
                        break;
                    case 2:
                        // Phase 2 drops the spell pose and background, then spellingAction re-arms
                        // a one-second Spell pose after 2 s.
                        spelling = 0;
                        BlackBG.SetActive(false);
                        Invoke("spellingAction", 2);
                        GameFunction.Instance.ClearEnemy();
                        setBossHp(500);
                        moveLoopTime = 0;
                        break;
                    case 3:
                        moveToX = 3.5f;
                        moveToY = 0;
                        GameFunction.Instance.ClearEnemy();
                        setBossHp(1000);
                        moveLoopTime = 0;
                        break;
                    case 4:
                        // Turning BlackBG off lets skill4's latch show the background and portrait
                        // again.
                        BlackBG.SetActive(false);
                        GameFunction.Instance.ClearEnemy();
                        setBossHp(1000);
                        moveLoopTime = 0;
                        break;
                    case 5:
                        spelling = 0;
                        GetComponent<Animator>().ResetTrigger("Spell");
                        GetComponent<Animator>().SetTrigger("Back");
                        // Final kill: two WhiteBall objects spawn every 0.1 s until this object is
                        // destroyed, and Dead runs after 1.5 s.
                        InvokeRepeating("explosion", 0f, 0.1f);
                        moveToX = transform.position.x + 0.5f;
                        moveToY = transform.position.y - 0.5f;
                        Invoke("Dead", 1.5f);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Every mlooptime seconds, picks a new target up to 0.5 units from the parent's current
    /// position on each axis, clamped to x 0..4 and y -2..2. Between picks, the target stays put.
    /// </summary>
    void randomMove(float mlooptime)
    {
        moveLoopTime += Time.deltaTime;
        if (moveLoopTime > mlooptime)
        {
            float x = Random.Range(-0.5f, 0.5f);
            float y = Random.Range(-0.5f, 0.5f);
            moveToX = Mathf.Clamp(parent.transform.position.x + x, 0, 4);
            moveToY = Mathf.Clamp(parent.transform.position.y + y, -2, 2);
            moveLoopTime = 0;
        }
    }
    /// <summary>
    /// Eases the parent toward the target by 2 × deltaTime of the remaining gap per frame (about 3%
    /// at 60 fps), so motion slows near the target. Back is set when the parent is more than 0.07
    /// left of the target, and Forward when it is more than 0.07 right; neither is set during a
    /// spell pose.
    /// </summary>
    void moveAction()
    {
        parent.transform.position = Vector3.Lerp(parent.transform.position, new Vector3(moveToX, moveToY, 0), 2f * Time.deltaTime);
        if (parent.transform.position.x - moveToX < -0.07f && spelling <= 0)
        {
            GetComponent<Animator>().SetBool("Back", true);
        }
        else { GetComponent<Animator>().SetBool("Back", false); }
        if (parent.transform.position.x - moveToX > 0.07f && spelling <= 0)
        {
            GetComponent<Animator>().SetBool("Forward", true);
        }
        else { GetComponent<Animator>().SetBool("Forward", false); }
    }

    void spellingAction()
    { spelling = 1; }
    void explosion()
    {
        Instantiate(WhiteBall, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
        Instantiate(WhiteBall, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
    }



    void Hurts()
    {
        // Keeps the current alpha so the tint does not undo any fade.
        GetComponent<SpriteRenderer>().color = new Vector4(1, 0.5f, 0.5f, GetComponent<SpriteRenderer>().color.a);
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
    /// <summary>
    /// The cheating flag caps every phase at 40 health instead of the given amount; health is
    /// refilled in both cases.
    /// </summary>
    void setBossHp(int hpMax)
    {
        if (GameFunction.Instance.cheating == true)
        {
            bossMaxHp = 40;
        }
        else { bossMaxHp = hpMax; }
        bossHp = bossMaxHp;
    }
    /// <summary>
    /// Ends the fight: it clears the screen, plays the death effect, sets the chapter to 17 and
    /// turns the fight flag off, then destroys the water objects and itself.
    /// </summary>
    void Dead()
    {
        BlackBG.SetActive(false);
        GameFunction.Instance.ClearEnemy();
        GameFunction.Instance.DeadAnime(gameObject, 8f);
        SourceFunction.Instance.BossDeadBombSound();
        Stage1Chapter.Instance.monsterChapter = 17;
        Stage1Chapter.Instance.bossFight = false;
        Destroy(YellowWaterTop);
        Destroy(YellowWater);
        Destroy(gameObject);
    }


}
