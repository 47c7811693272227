/*
 * Runs a stage-four boss fight as a chain of phases chosen by the skill counter. FixedUpdate runs
 * only while the game is playing and stage4Function reports a boss fight; it advances the timers,
 * runs the current phase's attack pattern and eases the parent object toward a move target.
 * OnTriggerStay2D subtracts HP for each player bullet. When HP reaches zero it drops items,
 * advances skill and uses Invoke to schedule the next phase's setup after a delay. Every setup
 * calls setBossHp; the final phase replaces damage with a countdown that drains HP every tick and
 * then calls Dead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stage4Boss : MonoBehaviour
{
    public GameObject Tachie;
    public GameObject BlackBG;
    /// <summary>
    /// Filled from bossHp / bossMaxHp each tick; hidden in Start and first shown by skill1Setting.
    /// </summary>
    public Image Hpbar;
    public int bossMaxHp = 1000;
    /// <summary>
    /// Reset to bossMaxHp by setBossHp at each phase start; in the last phase it doubles as the
    /// countdown value shown in timeText.
    /// </summary>
    public int bossHp = 1000;

    /// <summary>
    /// Phase index: 0 spawns the star markers and starts phase one, 1 to 7 run the patterns mapped
    /// in FixedUpdate's switch, and 8 means the fight is over.
    /// </summary>
    public int skill;

    public GameObject skillStarPic;
    /// <summary>
    /// Must match the length of skillStar; the star hidden when a phase ends sits at index
    /// skillAmount - skill, so with skill 1 it is index 6 and with skill 7 index 0.
    /// </summary>
    private int skillAmount = 7;
    private GameObject[] skillStar = new GameObject[7];

    private GameObject playerTarget;
    /// <summary>
    /// The parent transform is what actually moves; this object only animates on it, and Dead
    /// destroys both.
    /// </summary>
    private GameObject parent;
    /// <summary>
    /// Seconds since the current pattern last fired; every phase change resets it, and the patterns
    /// compare it against different thresholds.
    /// </summary>
    private float loopTime = 1;

    /// <summary>
    /// Two firing angles stepped in opposite directions, giving mirrored spirals.
    /// </summary>
    private float[] angle = new float[2];
    /// <summary>
    /// Last object spawned by TargetShoot, tentacle or tentacleSmall, or by skill2; the spiral
    /// patterns nudge the most recent bullet through it right after each shot.
    /// </summary>
    private GameObject clone;
    /// <summary>
    /// Target for moveAction's easing; phase changes set a fixed spot and randomMove replaces it.
    /// </summary>
    private float moveToX = 4;
    private float moveToY = 1;

    private Vector3 targetPos;
    /// <summary>
    /// Seconds of casting left; while positive the "attack" animation flag is on and moveAction
    /// keeps "back" and "forward" off.
    /// </summary>
    private float spelling;

    private float fightingTime;
    /// <summary>
    /// Set to 0.1 on each hit and drained every tick; the Hurts/NoHurts flash keeps cycling only
    /// while it is above zero.
    /// </summary>
    private float hurtTime;

    public GameObject skill2Tako;
    public GameObject skill4Tako;
    public GameObject skill6Tako;
    public GameObject skill7Tako;

    public GameObject tentacleParent;

    private float loopTime2;
    /// <summary>
    /// Counts shots within a burst: ring steps in skill6_2 and arm length in skill7_2.
    /// </summary>
    private int loopShot;
    private float moveLoopTime;
    private float rotateSpeed;
    /// <summary>
    /// Upper bound on tentacleParent's spin speed in skill7_2, but used as the interval in seconds
    /// between bottom tentacles by skill6_2; the phase-6 and phase-7 transitions set it to 7 and
    /// 17.
    /// </summary>
    private float rotateSpeedMax = 17;

    public GameObject tantacleBottom;

    public Text timeText;

    /// <summary>
    /// Tint applied every tick in skill7_2; case 7 of FixedUpdate eases it toward grey 0.3, so the
    /// boss darkens over the countdown.
    /// </summary>
    private Vector4 color_Dark = new Vector4(1,1,1,1);

    // Start is called before the first frame update
    void Start()
    {
        Hpbar.enabled = false;
        GetComponent<ParticleSystem>().enableEmission = false;
        playerTarget = GameObject.Find("MolaPlayer");
        // Requires a parent transform, since all movement is applied to it.
        parent = transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        // All timers, attacks and movement freeze outside the playing state and outside the boss
        // fight.
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            if (stage4Function.Instance.bossFighting)
            {
                // Counted here once per FixedUpdate for every phase.
                fightingTime += Time.deltaTime;
                // Clamped to 0..1 so it never goes negative between hits.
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
                    // Runs once: pools seven skillStarPic markers stacked down from y 3.4 in 0.4
                    // steps (3.4, 3.0 … 1.0), starts phase one, and only then tags the boss so
                    // hits count.
                    case 0:
                        for (int i = 0; i < skillAmount; i++)
                        {
                            skillStar[i] = objPool.GetInstance().GetObj(skillStarPic, new Vector3(5.8f, 3.4f - i * 0.4f, 0), Quaternion.Euler(0, 0, 0));
                        }
                        skill1Setting();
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
                        skill5();
                        break;
                    case 4:
                        skill6();
                        break;
                    case 5:
                        skill4();
                        break;
                    case 6:
                        skill6_2();
                        break;
                    case 7:
                        // Countdown phase: the boss is tagged foreGround here, so bullets no
                        // longer hurt it and HP falls by one per tick instead.
                        skill7_2();
                        // timeText becomes active only in skill7_2Setting, so this waits through
                        // the 6-second setup delay; 4000 HP then shows as 40 and reaches 0 after
                        // 4000 ticks.
                        if (bossHp > 0 && timeText.gameObject.activeInHierarchy )
                        {
                            bossHp -= 1;
                            timeText.text = (bossHp / 100f).ToString();
                            color_Dark = Vector4.Lerp(color_Dark, new Vector4(0.3f, 0.3f, 0.3f, 1), 3 * Time.deltaTime);
                        }
                        else if(bossHp <= 0 && !GetComponent<ParticleSystem>().enableEmission)
                        {
                            skillStar[skillAmount - skill].SetActive(false);
                            bossHp = 0;
                            skill++;
                            GetComponent<ParticleSystem>().enableEmission = true;
                            Invoke("Dead", 1.5f);
                        }
                        break;
                }
                // Example: 425 of 850 HP fills the bar to 0.5.
                Hpbar.fillAmount = (float)bossHp / (float)bossMaxHp;
                moveAction();
            }
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "PlayerBullet")
        {
            // Damage applies only while tagged Boss; in the countdown phase the tag is foreGround
            // and bullets are left alone here.
            if (gameObject.tag == "Boss")
            {
                hurtTime = 0.1f;
                // Starts the red flash chain at once; hurtTime keeps it going while hits continue.
                Invoke("Hurts", 0);
                bossHp--;
                GameFunction.Instance.BubbleDead(col.gameObject);
            }
            // Equality rather than <=, so the phase ends on the exact hit that reaches zero; the
            // timeText check keeps the countdown phase out, as that phase ends in FixedUpdate.
            if (bossHp == 0 && !timeText.gameObject.activeInHierarchy)
            {
                GameFunction.Instance.DeadAnime(gameObject, 5f);
                SourceFunction.Instance.BossDeadBombSound();
                // Uses skill before the increment below, so the star for the phase just beaten is
                // the one hidden.
                skillStar[skillAmount - skill].SetActive(false);
                for (int i = 0; i < 10; i++)
                {
                    Instantiate(GameFunction.Instance.item_heart, new Vector3(transform.position.x + Random.Range(-1f, 1f), transform.position.y + Random.Range(-1f, 1f), 0), Quaternion.Euler(0, 0, 0));
                    Instantiate(GameFunction.Instance.item_star, new Vector3(transform.position.x + Random.Range(-1f, 1f), transform.position.y + Random.Range(-1f, 1f), 0), Quaternion.Euler(0, 0, 0));
                }
                // Each case schedules the next setup after a delay, while FixedUpdate already runs
                // the new pattern method; counters and angles are zeroed so pattern timing
                // restarts, and moveTo sets where the boss glides during the pause.
                skill++;
                switch (skill)
                {
                    case 1:
                        break;
                    case 2:
                        Invoke("skill2Setting", 2);
                        GameFunction.Instance.ClearEnemy();
                        fightingTime = 0;
                        loopShot = 0;
                        loopTime = 0;
                        angle[0] = 0;
                        angle[1] = 0;
                        moveLoopTime = 0;
                        moveToX = 2.2f;
                        moveToY = 0;
                        break;
                    case 3:
                        Invoke("skill5Setting", 2);
                        GameFunction.Instance.ClearEnemy();
                        BlackBG.SetActive(false);
                        fightingTime = 0;
                        loopShot = 0;
                        loopTime = 0;
                        angle[0] = 0;
                        angle[1] = 0;
                        moveLoopTime = 0;
                        moveToX = 2f;
                        moveToY = 0;
                        break;
                    case 4:
                        Invoke("skill6Setting", 2);
                        GameFunction.Instance.ClearEnemy();
                        fightingTime = 0;
                        loopShot = 0;
                        loopTime = 0;
                        angle[0] = 0;
                        angle[1] = 0;
                        moveLoopTime = 0;
                        moveToX = 2.1f;
                        moveToY = 0;
                        break;
                    case 5:
                        Invoke("skill4Setting", 2);
                        GameFunction.Instance.ClearEnemy();
                        BlackBG.SetActive(false);
                        fightingTime = 0;
                        loopShot = 0;
                        loopTime = 0;
                        angle[0] = 0;
                        angle[1] = 0;
                        moveLoopTime = 0;
                        moveToX = 2;
                        moveToY = 0;
                        break;
                    case 6:
                        Invoke("skill6_2Setting", 2);
                        GameFunction.Instance.ClearEnemy();
                        fightingTime = 0;
                        loopShot = 0;
                        loopTime = 0;
                        angle[0] = 0;
                        angle[1] = 0;
                        moveLoopTime = 0;
                        moveToX = 3.2f;
                        moveToY = 0.5f;
                        rotateSpeedMax = 7;
                        break;
                    // Entering the countdown: the foreGround tag stops damage, and bossHp 1 keeps
                    // both zero checks from firing during the 6-second wait before skill7_2Setting
                    // sets 4000.
                    case 7:
                        Invoke("skill7_2Setting", 6);
                        GameFunction.Instance.ClearEnemy();
                        fightingTime = 0;
                        loopShot = 0;
                        loopTime = 0;
                        moveLoopTime = 0;
                        angle[0] = 0;
                        angle[1] = 0;
                        moveToX = 0;
                        moveToY = 0;
                        rotateSpeedMax = 17;
                        gameObject.tag = "foreGround";
                        bossHp = 1;
                        break;
                    case 8:
                        GetComponent<ParticleSystem>().enableEmission = true;
                        Invoke("Dead", 1.5f);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Sets phase-one HP and pins the move target to the current position, so the boss holds still
    /// until randomMove first picks a spot.
    /// </summary>
    private void skill1Setting()
    {
        Hpbar.enabled = true;
        setBossHp(850);
        angle[0] = 0;
        angle[1] = 0;
        moveToX = parent.transform.position.x;
        moveToY = parent.transform.position.y;
    }

    /// <summary>
    /// Every 0.07 s fires red and yellow bullets along both angles, then turns the two angles 10°
    /// in opposite directions; a full turn takes 36 volleys, about 2.5 s.
    /// </summary>
    private void skill1()
    {
        randomMove(3);
        loopTime += Time.deltaTime;

        if (loopTime > 070f / 1000)
        {
            TargetShoot(parent.transform.position, "cycleBullet_red", angle[0], 2.6f, 1);
            TargetShoot(parent.transform.position, "cycleBullet_yellow", angle[0], 4.2f, 1);
            // clone is the yellow bullet just fired. With its Z rotation set to the firing angle,
            // its local up is sideways, so it is offset 0.3 to one side, and the mirrored spiral's
            // yellow bullet to the other.
            clone.transform.position += clone.transform.up * 0.3f;
            TargetShoot(parent.transform.position, "cycleBullet_red", angle[1], 2.6f, 1);
            TargetShoot(parent.transform.position, "cycleBullet_yellow", angle[1], 4.2f, 1);
            clone.transform.position -= clone.transform.up * 0.3f;
            angle[0] += 10f;
            angle[1] -= 10f;
            loopTime = 0;
            SourceFunction.Instance.shotBulletsSound();
        }
    }

    /// <summary>
    /// Activates BlackBG, places a Tachie at a fixed spot, starts a 2-second cast, sets 1750 HP and
    /// sends one skill2Tako toward the player's current position.
    /// </summary>
    private void skill2Setting()
    {
        BlackBG.SetActive(true);
        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);
        spelling = 2f;
        setBossHp(1750);

        clone = Instantiate(skill2Tako, parent.transform.position, transform.rotation);
        targetPos = playerTarget.transform.position;
    }

    /// <summary>
    /// Every 17 s spawns another skill2Tako aimed at the player position clamped to x −3.5..3.5 and
    /// y −1.5..1.5. clone, checked with Unity's destroyed-object test, eases toward that point each
    /// tick.
    /// </summary>
    private void skill2()
    {
        randomMove(5);
        loopTime += Time.deltaTime;
        if (loopTime > 17)
        {
            spelling = 2f;
            clone = Instantiate(skill2Tako, parent.transform.position, transform.rotation);
            targetPos = new Vector3(Mathf.Clamp(playerTarget.transform.position.x, -3.5f, 3.5f), Mathf.Clamp(playerTarget.transform.position.y, -1.5f, 1.5f), 0);
            loopTime = 0;
        }
        if (clone)
        {
            clone.transform.position = Vector3.Lerp(clone.transform.position, targetPos, 1.8f * Time.deltaTime);
        }
    }

    private void skill3Setting()
    {
        setBossHp(1000);
    }

    private void skill3()
    {
        randomMove(3);
        loopTime += Time.deltaTime;

        if (loopTime > 100f / 1000 && fightingTime > 3)
        {
            TargetShoot(parent.transform.position, "cycleBullet_red", angle[0], 2.6f, 1);
            TargetShoot(parent.transform.position, "cycleBullet_yellow", angle[0], 4.2f, 1);
            clone.transform.position += clone.transform.up * 0.3f;
            TargetShoot(parent.transform.position, "cycleBullet_white", angle[0], 1.7f, 1);
            clone.transform.position -= clone.transform.up * 0.5f;

            TargetShoot(parent.transform.position, "cycleBullet_red", angle[1], 2.6f, 1);
            TargetShoot(parent.transform.position, "cycleBullet_yellow", angle[1], 4.2f, 1);
            clone.transform.position -= clone.transform.up * 0.3f;
            TargetShoot(parent.transform.position, "cycleBullet_white", angle[1], 1.7f, 1);
            clone.transform.position += clone.transform.up * 0.5f;

            angle[0] += 10f;
            angle[1] -= 10f;
            loopTime = 0;
            SourceFunction.Instance.shotBulletsSound();
        }
    }

    /// <summary>
    /// Opens the phase with five skill4Tako at the boss and 1300 HP; skill4 then adds four more
    /// every 6 s.
    /// </summary>
    private void skill4Setting()
    {
        spelling = 2f;
        setBossHp(1300);
        for (int i = 0; i < 5; i++)
        {
            Instantiate(skill4Tako, parent.transform.position, transform.rotation);
        }
    }

    private void skill4()
    {
        randomMove(3);
        loopTime += Time.deltaTime;
        if (loopTime > 6)
        {
            spelling = 2f;
            for (int i = 0; i < 4; i++)
            {
                Instantiate(skill4Tako, parent.transform.position, transform.rotation);
            }
            SourceFunction.Instance.shotBulletsSound();

            loopTime = 0;
        }
    }

    private void skill5Setting()
    {
        setBossHp(1050);
    }

    /// <summary>
    /// After the phase's first 3 s, every 0.12 s fires "cycleBullet_ink" (negative speed), red,
    /// yellow and white bullets along both spiral angles, then steps the angles ±10°.
    /// </summary>
    private void skill5()
    {
        randomMove(3);
        loopTime += Time.deltaTime;

        if (loopTime > 120f / 1000 && fightingTime > 3)
        {
            TargetShoot(parent.transform.position, "cycleBullet_ink", angle[0], -2.1f, 1);
            TargetShoot(parent.transform.position, "cycleBullet_red", angle[0], 2.6f, 1);
            TargetShoot(parent.transform.position, "cycleBullet_yellow", angle[0], 4.2f, 1);
            // On angle[0] the yellow bullet shifts 0.3 along its local up and the white one 0.5
            // the other way; the angle[1] group below mirrors the signs.
            clone.transform.position += clone.transform.up * 0.3f;
            TargetShoot(parent.transform.position, "cycleBullet_white", angle[0], 1.7f, 1);
            clone.transform.position -= clone.transform.up * 0.5f;

            TargetShoot(parent.transform.position, "cycleBullet_ink", angle[1], -2.1f, 1);
            TargetShoot(parent.transform.position, "cycleBullet_red", angle[1], 2.6f, 1);
            TargetShoot(parent.transform.position, "cycleBullet_yellow", angle[1], 4.2f, 1);
            clone.transform.position -= clone.transform.up * 0.3f;
            TargetShoot(parent.transform.position, "cycleBullet_white", angle[1], 1.7f, 1);
            clone.transform.position += clone.transform.up * 0.5f;

            angle[0] += 10f;
            angle[1] -= 10f;
            loopTime = 0;
            SourceFunction.Instance.shotBulletsSound();
        }
    }

    private void skill6Setting()
    {
        BlackBG.SetActive(true);
        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);
        spelling = 2f;
        setBossHp(1400);

        Instantiate(skill6Tako, parent.transform.position, transform.rotation);
    }

    /// <summary>
    /// No randomMove here, so the boss stays at the transition's target (2.1, 0). After 4.2 s,
    /// every 0.4 s fires ten yellow bullets, each at a random angle within its own 36° sector; for
    /// i = 3 that is 108° to 144°.
    /// </summary>
    private void skill6()
    {
        loopTime += Time.deltaTime;

        if (fightingTime > 4.2f && loopTime > 400f / 1000)
        {
            for (int i = 0; i < 10; i++)
            {
                TargetShoot(parent.transform.position, "cycleBullet_yellow", 36 * i + Random.Range(0f, 36f), 2.4f, 0.5f);
            }
            SourceFunction.Instance.shotBulletsSound();
            loopTime = 0;
        }
    }

    /// <summary>
    /// Primes loopTime one second short of the interval (6 when rotateSpeedMax is 7), so the first
    /// tantacleBottom is not held back a whole interval after setup.
    /// </summary>
    private void skill6_2Setting()
    {
        BlackBG.SetActive(true);
        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);
        spelling = 2f;
        setBossHp(2200);

        loopTime = rotateSpeedMax - 1;
        loopTime2 = 0;
    }

    /// <summary>
    /// Two timers run side by side: loopTime spawns a tantacleBottom under the player every
    /// rotateSpeedMax seconds, and loopTime2 drives an eight-ring burst.
    /// </summary>
    private void skill6_2()
    {
        randomMove(3);
        loopTime += Time.deltaTime;

        loopTime2 += Time.deltaTime;

        if (fightingTime > 4 && loopTime > rotateSpeedMax)
        {
            Instantiate(tantacleBottom, new Vector3(MolaControl.Instance.transform.position.x, -4.5f, 0), transform.rotation);
            loopTime = 0;
        }

        // Burst: the first ring at 2.5 s picks a random angle, seven more follow every 0.15 s from
        // 3.15 to 4.05 s at that same angle, then loopTime2 restarts; the loopShot chain allows
        // one ring per tick.
        if (fightingTime > 4 && loopTime2 > 2.5f)
        {
            if (loopShot == 0)
            {
                angle[0] = Random.Range(0f, 360f);
                tentacleSmall(parent.transform.position, angle[0], 2.6f, 8);
                loopShot++;
            }
            else if (loopShot == 1 && loopTime2 > 3.15f)
            {
                tentacleSmall(parent.transform.position, angle[0], 2.6f, 8);
                loopShot++;
            }
            else if (loopShot == 2 && loopTime2 > 3.3f)
            {
                tentacleSmall(parent.transform.position, angle[0], 2.6f, 8);
                loopShot++;
            }
            else if (loopShot == 3 && loopTime2 > 3.45f)
            {
                tentacleSmall(parent.transform.position, angle[0], 2.6f, 8);
                loopShot++;
            }
            else if (loopShot == 4 && loopTime2 > 3.6f)
            {
                tentacleSmall(parent.transform.position, angle[0], 2.6f, 8);
                loopShot++;
            }
            else if (loopShot == 5 && loopTime2 > 3.75f)
            {
                tentacleSmall(parent.transform.position, angle[0], 2.6f, 8);
                loopShot++;
            }
            else if (loopShot == 6 && loopTime2 > 3.9f)
            {
                tentacleSmall(parent.transform.position, angle[0], 2.6f, 8);
                loopShot++;
            }
            else if (loopShot == 7 && loopTime2 > 4.05f)
            {
                tentacleSmall(parent.transform.position, angle[0], 2.6f, 8);
                loopShot = 0;
                loopTime2 = 0;
            }
        }

        // After 15 s the bottom-tentacle interval shrinks by 1.5 per second, clamped to 5..10;
        // from 7 it reaches 5 in about 1.3 s.
        if (fightingTime > 15)
        {
            rotateSpeedMax = Mathf.Clamp(rotateSpeedMax - 1.5f * Time.deltaTime, 5f, 10f);
        }
    }

    private void skill7Setting()
    {
        BlackBG.SetActive(true);
        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);
        spelling = 4f;
        setBossHp(1400);

        moveToX = 0;
        moveToY = 0;

        Instantiate(skill7Tako, parent.transform.position, transform.rotation);
    }

    private void skill7()
    {
        loopTime += Time.deltaTime;
        if (fightingTime > 4 && fightingTime < 8 && loopTime > 200f / 1000)
        {
            tentacle(parent.transform.position, 45, 1 + loopShot * 0.4f);
            tentacle(parent.transform.position, 135, 1 + loopShot * 0.4f);
            tentacle(parent.transform.position, 225, 1 + loopShot * 0.4f);
            tentacle(parent.transform.position, 315, 1 + loopShot * 0.4f);
            loopShot++;
            SourceFunction.Instance.shotBulletsSound();
            loopTime = 0;
        }

        if (fightingTime > 11)
        {
            rotateSpeed = Mathf.Clamp(rotateSpeed + 3 * Time.deltaTime, 0, rotateSpeedMax);
            tentacleParent.transform.Rotate(0, 0, -rotateSpeed * Time.deltaTime);
        }
        if (fightingTime > 36)
        {
            rotateSpeedMax = 26;
        }
        if (fightingTime > 10 && bossHp <= bossMaxHp * 0.4f && loopTime > 2)
        {
            int angleRange = 10;
            float angleSe = Random.Range(0f, 360f / angleRange);
            for (int i = 0; i < angleRange; i++)
            {
                TargetShoot(transform.position, "cycleBullet_yellow", angleSe + 360 / angleRange * i, 550f / 1000, 0);
            }
            loopTime = 0;
            SourceFunction.Instance.shotBulletsSound();
        }
    }

    /// <summary>
    /// Countdown setup: 4000 HP serves as the timer, timeText is shown (FixedUpdate's case 7 waits
    /// for this) and the boss heads to the centre.
    /// </summary>
    private void skill7_2Setting()
    {
        BlackBG.SetActive(true);
        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0), transform.rotation);
        spelling = 4f;
        setBossHp(4000);
        timeText.gameObject.SetActive(true);
        moveToX = 0;
        moveToY = 0;
        Instantiate(skill7Tako, parent.transform.position, transform.rotation);
    }

    /// <summary>
    /// Between 4 and 8 s, every 0.2 s extends four diagonal arms, each step 0.4 further out
    /// (loopShot 5 gives distance 3). From 10 s the arms spin clockwise, speeding up by 3.5 per
    /// second up to rotateSpeedMax.
    /// </summary>
    private void skill7_2()
    {
        float sp = 2f;
        loopTime += Time.deltaTime;
        GetComponent<SpriteRenderer>().color = color_Dark;
        if (fightingTime > 4 && fightingTime < 8 && loopTime > 200f / 1000)
        {
            tentacle(parent.transform.position, 45, 1 + loopShot * 0.4f);
            tentacle(parent.transform.position, 135, 1 + loopShot * 0.4f);
            tentacle(parent.transform.position, 225, 1 + loopShot * 0.4f);
            tentacle(parent.transform.position, 315, 1 + loopShot * 0.4f);
            loopShot++;
            SourceFunction.Instance.shotBulletsSound();
            loopTime = 0;
        }
        if (fightingTime > 10)
        {
            rotateSpeed = Mathf.Clamp(rotateSpeed + 3.5f * Time.deltaTime, 0, rotateSpeedMax);
            tentacleParent.transform.Rotate(0, 0, -rotateSpeed * Time.deltaTime);
            // Below half of 4000, that is after 2000 countdown ticks, the spin cap rises to 26.
            if (bossHp < bossMaxHp * 0.5f)
            {
                rotateSpeedMax = 26;
                sp = Mathf.Clamp(sp - 0.2f * Time.deltaTime, 0.5f, 2);
            }
            // Rings of ten yellow bullets spawn at the boss itself with a random start within the
            // first 36°; 360 / angleRange is integer division and gives 36.
            if (loopTime > sp)
            {
                int angleRange = 10;
                float angleSe = Random.Range(0f, 360f / angleRange);
                for (int i = 0; i < angleRange; i++)
                {
                    TargetShoot(transform.position, "cycleBullet_yellow", angleSe + 360 / angleRange * i, 500f / 1000, 0);
                }
                loopTime = 0;
                SourceFunction.Instance.shotBulletsSound();
            }
        }
    }

    /// <summary>
    /// Once every looptime seconds, picks a new target within ±0.5 of the current position, clamped
    /// to x 0..4 and y −2..2; other calls only accumulate time.
    /// </summary>
    private void randomMove(float looptime)
    {
        moveLoopTime += Time.deltaTime;

        if (moveLoopTime > looptime)
        {
            float EnemyMoveX = Random.Range(-0.5f, 0.5f);
            float EnemyMoveY = Random.Range(-0.5f, 0.5f);
            moveToX = Mathf.Clamp(parent.transform.position.x + EnemyMoveX, 0, 4f);
            moveToY = Mathf.Clamp(parent.transform.position.y + EnemyMoveY, -2f, 2f);
            moveLoopTime = 0;
        }
    }

    /// <summary>
    /// Moves the parent by 2·deltaTime of the remaining gap each tick, so it slows as it nears the
    /// target. "back" is set when the target is more than 0.07 to the right and "forward" when it
    /// is more than 0.07 to the left; both are off while casting.
    /// </summary>
    private void moveAction()
    {
        parent.transform.position = Vector3.Lerp(parent.transform.position, new Vector3(moveToX, moveToY, 0), 2 * Time.deltaTime);

        if ((parent.transform.position.x - moveToX) < -0.07f && spelling <= 0)
        {
            GetComponent<Animator>().SetBool("back", true);
        }
        else
        {
            GetComponent<Animator>().SetBool("back", false);
        }

        if ((parent.transform.position.x - moveToX) > 0.07f && spelling <= 0)
        {
            GetComponent<Animator>().SetBool("forward", true);
        }
        else
        {
            GetComponent<Animator>().SetBool("forward", false);
        }
    }

    void TargetShoot(Vector3 Start, GameObject bullets, float angle, float speed, float distance)
    {
        float x = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
        float y = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
        Vector3 targetpos = new Vector3(x, y, 0) + Start;
        clone = objPool.GetInstance().GetObj(bullets, targetpos, Quaternion.Euler(0, 0, angle));
        clone.AddComponent<forwardMove>().moveSpeed = speed;
    }
    /// <summary>
    /// Spawns a pooled bullet at distance from Start in the firing direction, rotated to the angle,
    /// and gives it a forwardMove with the speed; for example, angle 90 and distance 1 spawn it one
    /// unit above Start. The bullet is left in clone.
    /// </summary>
    void TargetShoot(Vector3 Start, string bullets, float angle, float speed, float distance)
    {
        float x = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
        float y = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
        Vector3 targetpos = new Vector3(x, y, 0) + Start;
        clone = objPool.GetInstance().GetObj(bullets, targetpos, Quaternion.Euler(0, 0, angle));
        clone.AddComponent<forwardMove>().moveSpeed = speed;
    }

    /// <summary>
    /// Fires amount bullets evenly spaced from angle (eight gives 45° apart); each gets a SinMove
    /// with speed 800 and radius 2, plus a forwardMove.
    /// </summary>
    void tentacleSmall(Vector3 Start, float angle,float speed, int amount)
    {
        float angleIncrease = 360f / amount;
        for(int  i = 0;i< amount; i++)
        {
            clone = objPool.GetInstance().GetObj("cycleBullet_yellow", Start, Quaternion.Euler(0, 0, angle + angleIncrease * i));
            SinMove sin = clone.AddComponent<SinMove>();
            sin.moveSpeed = 800;
            sin.radius = 2;
            clone.AddComponent<forwardMove>().moveSpeed = speed;
        }
    }

    /// <summary>
    /// Builds one arm segment: a white bullet at the point and two red ones 0.4 to either side
    /// along local up. All three are tagged Enemy2 and parented to tentacleParent, so they turn
    /// when it rotates.
    /// </summary>
    void tentacle(Vector3 Start,float angle, float distance)
    {
        float x = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
        float y = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
        Vector3 targetpos = new Vector3(x, y, 0) + Start;
        clone = objPool.GetInstance().GetObj("cycleBullet_white", targetpos, Quaternion.Euler(0, 0, angle));
        clone.AddComponent<SinMove>();
        clone.tag = "Enemy2";
        clone.transform.parent = tentacleParent.transform;      
        clone = objPool.GetInstance().GetObj("cycleBullet_red", targetpos, Quaternion.Euler(0, 0, angle));
        clone.AddComponent<SinMove>();
        clone.tag = "Enemy2";
        clone.transform.position += clone.transform.up * 0.4f;
        clone.transform.parent = tentacleParent.transform;
        clone = objPool.GetInstance().GetObj("cycleBullet_red", targetpos, Quaternion.Euler(0, 0, angle));
        clone.AddComponent<SinMove>();
        clone.tag = "Enemy2";
        clone.transform.position -= clone.transform.up * 0.4f;
        clone.transform.parent = tentacleParent.transform;
    }

    void spellingAction()
    {
        spelling = 1.5f;
    }

    /// <summary>
    /// Hurts and NoHurts alternate every 0.05 s, red tint then white, keeping alpha; the chain ends
    /// at the first NoHurts that finds hurtTime at zero.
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

    /// <summary>
    /// Sets both the maximum and the current HP; when GameFunction's cheating flag is on, every
    /// phase gets 40 instead of the requested value.
    /// </summary>
    void setBossHp(int hpMax)
    {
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
    /// Runs 1.5 s after the final defeat via Invoke: calls ClearEnemy, ends the boss fight in
    /// stage4Function, sets its dialogSchedule to 48, and destroys the moving parent and this
    /// object.
    /// </summary>
    private void Dead()
    {
        BlackBG.SetActive(false);
        spelling = 0;

        GameFunction.Instance.ClearEnemy();
        GameFunction.Instance.DeadAnime(gameObject, 8f);
        SourceFunction.Instance.BossDeadBombSound();
        stage4Function.Instance.bossFighting = false;
        stage4Function.Instance.dialogSchedule = 48;

        Destroy(parent);
        Destroy(gameObject);
    }
}
