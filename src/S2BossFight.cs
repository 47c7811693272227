/*
 * Runs a boss fight as a chain of phases picked by skill. Update moves the phase clock forward,
 * shows the attack animation while spelling counts down, runs the current phase's pattern and
 * fills the Hp bar. Player bullets touching the boss cost one hp each. When hp hits exactly zero
 * the trigger handler moves skill forward, clears enemies and sets the next phase's hp, timers,
 * counters and backdrop. The patterns share fightingTime, loopShot, shotAngle, Pos and
 * pingpongXstart, which each phase setup resets as it needs. Invoke callbacks run the delayed
 * volleys, the hurt flicker and the final death that hands control back to Stage2Chapter.
 */
using UnityEngine;
using UnityEngine.UI;
public class S2BossFight : MonoBehaviour
{
    public int bossMaxHp = 1000;
    /// <summary>
    /// Both are overwritten by setBossHp at every phase start, so the values set here only hold
    /// until the intro phase runs.
    /// </summary>
    public int bossHp = 1000;
    private int skillAmount = 6;
    /// <summary>
    /// There is one marker per phase, pulled from objPool in the intro. Each cleared phase hides
    /// the entry at skillAmount - skill.
    /// </summary>
    private GameObject[] skillStar = new GameObject[6];
    public GameObject Tachie;
    public UnityEngine.UI.Image Hpbar;
    /// <summary>
    /// These are seconds of attack pose left. Update counts it down and keeps the Animator's attack
    /// flag on while it is above zero.
    /// </summary>
    private float spelling;
    /// <summary>
    /// This is the phase clock. Phase setups start it below zero to add a delay before the first
    /// shots.
    /// </summary>
    public float fightingTime;
    /// <summary>
    /// This picks the phase: 0 is the one-frame intro, 1 to 6 run attack patterns in Update, and 7
    /// starts the death sequence, which Update has no case for.
    /// </summary>
    public int skill;
    public GameObject skillStarPic;
    /// <summary>
    /// This is a per-phase counter: volley count in skill2 and skill4, step index in skill1, and
    /// caution column in skill5.
    /// </summary>
    public int loopShot;
    public GameObject BlackBG;

    // bullets
    public GameObject whiteBall, mailBullet_big, mailBullet_rotation, blueBullet_goDown, mailBullet_goDown, tip_caution;
    public GameObject clone;

    /// <summary>
    /// shotAngle[0] is the main aim or sweep angle in degrees, reused by every pattern.
    /// shotAngle[1] is only the second muzzle's aim in skill5.
    /// </summary>
    private float[] shotAngle = new float[2];

    /// <summary>
    /// These are the two muzzle points for skill5. They are stored in a field so shotRedBullet, run
    /// later by Invoke, still fires from the points aimed at.
    /// </summary>
    private UnityEngine.Vector3[] Pos = new UnityEngine.Vector3[2];
    void Start()
    {
        Hpbar.enabled = false;
    }
    /// <summary>
    /// This is the ping-pong parameter for moveLow and skill6. Each phase seeds it with the current
    /// x.
    /// </summary>
    private float pingpongXstart;

  
    void Update()
    {
        // Nothing happens, including the hurt timer countdown, unless the game is playing and
        // Stage2Chapter reports the boss fight active.
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying && Stage2Chapter.Instance.bossFighting)
        {
            fightingTime += Time.deltaTime;

            // hurt control
            hurtTime = Mathf.Clamp01(hurtTime - Time.deltaTime);


            if (spelling > 0f)   // spell pause time
            {
                spelling -= Time.deltaTime;

                GetComponent<Animator>().SetBool("attack", true);

               
            }
            else
            {
                GetComponent<Animator>().SetBool("attack", false);
            }

            switch (skill)  // skill
            {
                // The intro runs for exactly one frame, because skill is raised to 1 at its end.
                case 0:
                    // spell0
                    for (int n = 0; n < skillAmount; n++)
                    {
                        // Six markers are stacked at x 5.8, from y 3.4 down to 1.4 in steps of
                        // 0.4.
                        skillStar[n] = objPool.GetInstance().GetObj(skillStarPic, new Vector3(5.8f, 3.4f - n * 0.4f, 0f), Quaternion.Euler(0f, 0f, 0f));
                    }
                    Hpbar.enabled = true;
                    setBossHp(525);
                    BlackBG.SetActive(true);

                    // spell star
                    spelling = 3.2f;
                    Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0f), transform.rotation);
                    // Starting at 7 means skill1's first aimed shot (fightingTime > 10) comes
                    // about 3 s after the intro.
                    fightingTime = 7;
                    pingpongXstart = transform.position.x;
                    skill += 1;
                    break;

                case 1:
                    skill1();
                    moveLow();
                    break;
                case 2:
                    skill2();
                    moveLow();
                    break;
                case 3:
                    skill3();
                    moveLow();
                    break;
                case 4:
                    skill4();
                    moveLow();
                    break;
                case 5:
                    skill5(); // 会往下走
                    break;
                case 6:
                    skill6();
                    break;

            }

            // Hpbar
            Hpbar.fillAmount = (float)bossHp / bossMaxHp;
        }
    }

    /// <summary>
    /// This runs for every physics step a player bullet overlaps the boss, so the same bullet can
    /// hit more than once.
    /// </summary>
    void OnTriggerStay2D(Collider2D col) // 碰撞销毁
    {
        if (col.tag == "PlayerBullet")
        {

            if (gameObject.tag == "Boss")
            {
                bossHp--;
                GameFunction.Instance.BubbleDead(col.gameObject); // message to player script, give back one bullet
                hurtTime = 0.1f;
                Invoke("Hurts", 0f);
            }

            // The test is for exactly zero, so the phase change happens on the hit that brings hp
            // from 1 to 0.
            if (bossHp == 0)
            {
                GameFunction.Instance.DeadAnime(gameObject, 5f);
                SourceFunction.Instance.BossDeadBombSound();

                // With skill 1 this hides marker 5 (the lowest). The phase that ends with skill 6
                // hides marker 0.
                skillStar[skillAmount - skill].SetActive(false);
                // Ten hearts and ten stars are scattered within 1 unit either side of the boss and
                // up to 2 units below it.
                for (int n = 0; n < 10; n++) // star and heart
                {
                    Instantiate(GameFunction.Instance.item_heart, new Vector3(transform.position.x + UnityEngine.Random.Range(-1f, 1f), transform.position.y + UnityEngine.Random.Range(-2f, 0f), 0f), Quaternion.Euler(0f, 0f, 0f));
                    Instantiate(GameFunction.Instance.item_star, new Vector3(transform.position.x + UnityEngine.Random.Range(-1f, 1f), transform.position.y + UnityEngine.Random.Range(-2f, 0f), 0f), Quaternion.Euler(0f, 0f, 0f));
                }

                // skill is raised before the switch, so each case sets up the phase that is
                // starting. For example, dying in phase 1 lands in case 2 with 450 hp.
                skill += 1;
                switch (skill)
                {
                    case 1:
                        // after first round dead
                        GameFunction.Instance.ClearEnemy();
                        setBossHp(750);
                        break;

                    // Phase 2 starts its clock at -1, so skill2 begins aiming after 1 s and starts
                    // firing once fightingTime reaches 1.2.
                    case 2:
                        // mark changed , second spell 
                        BlackBG.SetActive(false);
                        GameFunction.Instance.ClearEnemy();
                        setBossHp(450);
                        fightingTime = -1;
                        spelling = 0f;
                        loopShot = 0;
                        pingpongXstart = transform.position.x;
                        break;
                    // spelling 10 holds the attack pose for 10 s. shotAngle 270 is where skill3's
                    // sine wave of spawn heights starts.
                    case 3:
                        // third round begin spelling 
                        GameFunction.Instance.ClearEnemy();
                        BlackBG.SetActive(true);
                        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0f), transform.rotation);
                        setBossHp(750);
                        fightingTime = -1;
                        spelling = 10;
                        loopShot = 0;
                        shotAngle[0] = 270;
                        // begin position
                        pingpongXstart = transform.position.x;
                        break;

                    // Starting at -1.1 gives skill4 a 1.1 s pause before it aims and 2.3 s before
                    // the first volley.
                    case 4:
                        // round 4  simple go left and right
                        BlackBG.SetActive(false);
                        GameFunction.Instance.ClearEnemy();
                        setBossHp(450);
                        fightingTime = -1.1f;
                        loopShot = 0;
                        pingpongXstart = transform.position.x;
                        break;
                    // The caution marker placed here at x 5 marks the first column that skill5
                    // will bomb.
                    case 5:
                        // round 5 step left and go down
                        BlackBG.SetActive(true);
                        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0f), transform.rotation);
                        GameFunction.Instance.ClearEnemy();
                        setBossHp(800);
                        spelling = 3f;
                        fightingTime = 0f;
                        loopShot = 0;
                        pingpongXstart = transform.position.x;

                        clone = Instantiate(tip_caution, new Vector3(5f - loopShot * 2.5f, -3f, 0f), Quaternion.Euler(0f, 0f, 0f));

                        break;

                    // spelling 99 keeps the attack pose for the whole phase. The last caution
                    // marker from skill5 is removed here.
                    case 6:
                        // round 6  disgusting shooting 
                        BlackBG.SetActive(true);
                        Instantiate(Tachie, new Vector3(5.1f, 3.38f, 0f), transform.rotation);
                        GameFunction.Instance.ClearEnemy();
                        setBossHp(950);
                        spelling = 99f;
                        fightingTime = -1f;
                        loopShot = 0;
                        shotAngle[0] = 45;
                        // begin position
                        pingpongXstart = transform.position.x;

                        Destroy(clone);

                        break;

                    // Two whiteBall effects are spawned every 0.1 s until Dead runs 1.5 s later.
                    case 7: // story and dialog

                        InvokeRepeating("explosion", 0f, 0.1f);
                        Invoke("Dead", 1.5f);

                        break;
                }
            }
        }
    }

 
    /// <summary>
    /// Moves the boss back and forth between x 2 and 3, taking 2 s each way at 0.5 units per
    /// second.
    /// </summary>
    private void moveLow()
    {
        pingpongXstart = pingpongXstart + 0.5f * Time.deltaTime;
        transform.position = new Vector3(Mathf.PingPong(pingpongXstart, 1f) + 2f, transform.position.y, transform.position.z);
    }
    /// <summary>
    /// This runs a 2.5 s cycle: an aimed big bullet after 10, the attack pose at 11, and a rotating
    /// burst at 12.
    /// </summary>
    private void skill1() // shoot at player
    {
        if (fightingTime > 10f && loopShot == 0)
        {
            shotAngle[0] = GameFunction.Instance.GetAngle(transform.position, BulletsFunction.Instance.molaPlayer.transform.position);
            BulletsFunction.Instance.TargetShoot(
               transform.position,
                mailBullet_big,
                shotAngle[0],
                4.5f
            );
            SourceFunction.Instance.shotBulletsSound();
            loopShot += 1;
        }
        else if (fightingTime > 11f && loopShot == 1)
        {
            spelling = 2f;
            loopShot += 1;
        }
        else if (fightingTime > 12f && loopShot == 2)
        {
            // The random 0 to 90 value makes each burst differ from the one before.
            BulletsFunction.Instance.ShootAround(
                transform.position,
                mailBullet_rotation,
                24,
                         2f,
                UnityEngine.Random.Range(0f, 90f),
                0.2f
            );

            // Setting the clock back to 9.5 puts the next aimed shot 0.5 s later, which makes the
            // loop repeat.
            fightingTime = 9.5f;
            SourceFunction.Instance.shotBulletsSound();
            loopShot = 0;
        }
    }
    /// <summary>
    /// Fires ten volleys of 12 bullets each. The volleys leave from a ring of radius 0.5 around the
    /// boss, and the shooting direction turns by 36 degrees each time.
    /// </summary>
    private void skill2()
    {
        // rotation 
        int N = 10;
        UnityEngine.Vector3 Pos;
        // While no volley has fired yet, the aim follows the player every frame. The first volley
        // then fixes shotAngle[0] for the rest of the sweep.
        if (fightingTime > 0f && loopShot == 0)
        {
            shotAngle[0] = GameFunction.Instance.GetAngle(transform.position, BulletsFunction.Instance.molaPlayer.transform.position);
        }
        else if (loopShot == N)
        {
            // After the tenth volley the clock resets to 0, so the next sweep waits 1.2 s. The
            // attack pose comes back after 2.5 s.
            loopShot = 0;
            fightingTime = 0f;
            Invoke("spellingAction", 2.5f);
        }

        // The remainder test is true on the frame just after fightingTime passes a multiple of
        // 0.04. For example, with deltaTime 0.016, at 1.21 the remainder is 0.01 and the volley
        // fires. If deltaTime is 0.04 or more, it fires every frame.
        if (fightingTime >= 1.2f && (fightingTime % 0.04f) <= Time.deltaTime && loopShot != N)
        {
            SourceFunction.Instance.shotBulletsSound();
            for (int i = 0; i < 12; i++)
            {
                // rotation 
                Pos = new UnityEngine.Vector3(transform.position.x + Mathf.Cos((((30 * i) + shotAngle[0])) * Mathf.Deg2Rad) * 0.5f,
                     transform.position.y + Mathf.Sin((((30 * i) + shotAngle[0])) * Mathf.Deg2Rad) * 0.5f, 0f);

                // Ring points 0, 1, 5, 6, 7 and 11 use red bullets and the other six use white.
                if (i == 0 || i == 1 || i == 5 || i == 6 || i == 7 || i == 11)
                {
                    // Every bullet in a volley shares one direction: shotAngle[0] + 36 × loopShot.
                    // Ten volleys step through a full 360.
                    BulletsFunction.Instance.TargetShoot(Pos, BulletsFunction.Instance.forwardBullet_red[0], shotAngle[0] + (360 / N) * loopShot, 4f, 0f);
                }
                else
                {
                    BulletsFunction.Instance.TargetShoot(Pos, BulletsFunction.Instance.forwardBullet_white[0], shotAngle[0] + (360 / N) * loopShot, 4f, 0f);
                }


            }
            loopShot += 1;
        }
    }
    /// <summary>
    /// Keeps up two streams. One is a wave of blue bullets from x 5.8 at a fixed 180. The other is
    /// a random rain of blue bullets from the top band.
    /// </summary>
    private void skill3()
    {
        if (fightingTime > 0f && (fightingTime % 0.05f) <= Time.deltaTime) // ring
        {
            shotAngle[0] += 20f;
            // The spawn y swings between -4.5 and -2.5. It takes 18 shots of 20 degrees to
            // complete a full wave.
            float newY = -3.5f + Mathf.Sin(shotAngle[0] * Mathf.Deg2Rad);
            SourceFunction.Instance.shotBulletsSound();
            BulletsFunction.Instance.TargetShoot(new Vector3(5.8f, newY, 0f), BulletsFunction.Instance.forwardBullet_blue[0], 180, 2.7f, 0f);
        }
        // The period is drawn again every frame from 0.25 to 0.35, so the timing of the pairs is
        // irregular.
        if (fightingTime > 0f && (fightingTime % (UnityEngine.Random.Range(0.25f, 0.35f)) <= Time.deltaTime)) // straight wall
        {
            BulletsFunction.Instance.TargetShoot(new Vector3(UnityEngine.Random.Range(-5f, 7.5f), UnityEngine.Random.Range(4.1f, 5f), 0f),
                BulletsFunction.Instance.forwardBullet_blue[0], 240, UnityEngine.Random.Range(5f, 8f), 0f);

            BulletsFunction.Instance.TargetShoot(new Vector3(UnityEngine.Random.Range(-5f, 7.5f), UnityEngine.Random.Range(4.1f, 5f), 0f),
                BulletsFunction.Instance.forwardBullet_blue[0], 240, UnityEngine.Random.Range(5f, 8f), 0f);
        }
    }

    /// <summary>
    /// This is the same sweep as skill2, but the ring of spawn points has radius 1 instead of 0.5.
    /// </summary>
    private void skill4()
    {
        // rotation 
        int N = 10;
        // This local variable hides the Pos field array, so the skill5 muzzle points are not
        // touched.
        UnityEngine.Vector3 Pos;
        if (fightingTime > 0f && loopShot == 0)
        {
            shotAngle[0] = GameFunction.Instance.GetAngle(transform.position, BulletsFunction.Instance.molaPlayer.transform.position);
        }
        else if (loopShot == N)
        {
            loopShot = 0;
            fightingTime = 0f;
            Invoke("spellingAction", 2.5f);
        }

        if (fightingTime >= 1.2f && (fightingTime % 0.04f) <= Time.deltaTime && loopShot != N)
        {
            SourceFunction.Instance.shotBulletsSound();
            for (int i = 0; i < 12; i++)
            {
                // rotation 
                Pos = new UnityEngine.Vector3(transform.position.x + Mathf.Cos((((30 * i) + shotAngle[0])) * Mathf.Deg2Rad),
                     transform.position.y + Mathf.Sin((((30 * i) + shotAngle[0])) * Mathf.Deg2Rad), 0f);

                if (i == 0 || i == 1 || i == 5 || i == 6 || i == 7 || i == 11)
                {
                    BulletsFunction.Instance.TargetShoot(Pos, BulletsFunction.Instance.forwardBullet_red[0], shotAngle[0] + (360 / N) * loopShot, 4f, 0f);
                }
                else
                {
                    BulletsFunction.Instance.TargetShoot(Pos, BulletsFunction.Instance.forwardBullet_white[0], shotAngle[0] + (360 / N) * loopShot, 4f, 0f);
                }


            }
            loopShot += 1;
        }
    }

    /// <summary>
    /// Every 1.5 s, two muzzles near the boss fire four quick red pairs aimed at the player. Every
    /// 2 s, the column marked by the caution marker is bombed and the marker moves to the next
    /// column.
    /// </summary>
    private void skill5()
    {
        // skill goDown
        if (fightingTime > 1.5f && (fightingTime % 1.5f) <= Time.deltaTime)  // red bullet twice
        {
            // The two muzzles sit 0.6 above the boss, 0.4 to the left and 0.6 to the right. Each
            // one is aimed at the player at this moment.
            Pos[0] = new Vector3(transform.position.x - 0.4f, transform.position.y + 0.6f, 0f);
            shotAngle[0] = GameFunction.Instance.GetAngle(Pos[0], BulletsFunction.Instance.molaPlayer.transform.position);
            Pos[1] = new Vector3(transform.position.x + 0.6f, transform.position.y + 0.6f, 0f);
            shotAngle[1] = GameFunction.Instance.GetAngle(Pos[1], BulletsFunction.Instance.molaPlayer.transform.position);
           
                spelling = 0.75f;
                // Four calls spaced 0.08 s apart give four red pairs over 0.24 s, all using the
                // stored points and angles.
                Invoke("shotRedBullet", 0f);
                Invoke("shotRedBullet", 0.08f);
                Invoke("shotRedBullet", 0.16f);
                Invoke("shotRedBullet", 0.24f);
        }
        if (fightingTime > 3f && (fightingTime % 2f) <= Time.deltaTime)
        {
            if (loopShot <= 8)
            {
                // clearTipCaution
                Destroy(clone);
                // set caution
                Vector3 TipPos = new Vector3(5f - loopShot * 2.5f, -5f, 0f);
                // create explosions and bullets go down
                for (int i = 0; i < 14; i++)
                {
                    Instantiate(blueBullet_goDown, TipPos, Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f, 360f)));
                }

                SourceFunction.Instance.BossDeadBombSound();

                // The step wraps within 0 to 3. For example, after step 3 the next marker goes
                // back to x 5.
                loopShot = (int)Mathf.Repeat(loopShot + 1, 4f);
                clone = Instantiate(tip_caution, new Vector3(5f - loopShot * 2.5f, -3f, 0f), Quaternion.Euler(0f, 0f, 0f));
            }
        }

    }
    /// <summary>
    /// First moves toward (-2.2, -1), then sweeps x across -5 to 5. After 3 s it drops six randomly
    /// rotated mailBullet_goDown every 0.4 s. Every 2 s it fires a slow blue bullet from (5.5,
    /// -2.5).
    /// </summary>
    private void skill6() // divide and flower
    {
        if (fightingTime > 0f && fightingTime < 2f)
        {
            // The step is 0.05 units per call, so the approach speed follows the frame rate.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(-2.2f, -1f, 0), 0.05f);
        }
        if (fightingTime > 3f && (fightingTime % 0.4f) <= Time.deltaTime)
        {
            SourceFunction.Instance.shotBulletsSound();

            // circle  mailGoDowns
            for (int i = 0; i < 6; i++)
            {
                Instantiate(mailBullet_goDown, transform.position, Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f, 360f)));
            }

        }

        if (fightingTime > 2f)
        {
            pingpongXstart = pingpongXstart + 2f * Time.deltaTime;
            // PingPong over 10 minus 5 keeps x in -5 to 5 at 2 units per second. The sweep starts
            // from the x recorded at phase start.
            transform.position = new Vector3(Mathf.PingPong(pingpongXstart, 10f) - 5f, transform.position.y, transform.position.z);

            if (fightingTime % 2f <= Time.deltaTime)
            {
                BulletsFunction.Instance.TargetShoot(
                    new Vector3(5.5f, -2.5f, 0), BulletsFunction.Instance.forwardBullet_blue[0], 180f, 2f, 0f
                );
            }
        }
    }
    /// <summary>
    /// Runs 2.5 s after a skill2 or skill4 sweep ends and gives 2 s of attack pose.
    /// </summary>
    private void spellingAction()
    {
        spelling = 2f;
    }

    private void shotRedBullet()
    {
        // If the phase has already changed, CancelInvoke drops every pending Invoke on this
        // component, including the hurt flicker, instead of firing.
        if (skill == 5)
        {
            SourceFunction.Instance.shotBulletsSound();
            BulletsFunction.Instance.TargetShoot(Pos[0], BulletsFunction.Instance.forwardBullet_red[0], shotAngle[0], 5f, 0f);
            BulletsFunction.Instance.TargetShoot(Pos[1], BulletsFunction.Instance.forwardBullet_red[0], shotAngle[1], 5f, 0f);
        }
        else
            CancelInvoke();
    }

    private void explosion()
    {
        Instantiate(whiteBall, new Vector3(transform.position.x, transform.position.y, 0f), Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f, 360f)));
        Instantiate(whiteBall, new Vector3(transform.position.x, transform.position.y, 0f), Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f, 360f)));
    }
    /// <summary>
    /// This counts down in Update, clamped to 0 to 1. Each hit sets it to 0.1, so the flicker goes
    /// on while hits keep coming.
    /// </summary>
    private float hurtTime;
    /// <summary>
    /// Tints the sprite reddish but keeps its alpha, then asks NoHurts to restore it 0.05 s later.
    /// </summary>
    private void Hurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1f, 0.5f, 0.5f, GetComponent<SpriteRenderer>().color.a);
        Invoke("NoHurts", 0.05f);
    }
    /// <summary>
    /// Restores white and goes on alternating every 0.05 s while hurtTime is still above zero.
    /// </summary>
    private void NoHurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, GetComponent<SpriteRenderer>().color.a);
        if (hurtTime > 0f)
        {
            Invoke("Hurts", 0.05f);
        }
    }
    /// <summary>
    /// With cheating on, every phase gets 40 hp, whatever is requested. Current hp is always
    /// refilled to the maximum.
    /// </summary>
    private void setBossHp(int hpMax)
    {
        if (GameFunction.Instance.cheating == true) {
            bossMaxHp = 40;
        } else {
            bossMaxHp = hpMax;
        }
        bossHp = bossMaxHp;
    }
    /// <summary>
    /// Ends the fight: removes the backdrop and enemies, plays the death effect and sound, clears
    /// bossFighting, sets dialogSchedule to 50 and destroys the boss.
    /// </summary>
    private void Dead()
    {       
        BlackBG.SetActive(false); 
        spelling = 0f;
        GameFunction.Instance.ClearEnemy();
        GameFunction.Instance.DeadAnime(gameObject,8f);
        SourceFunction.Instance.BossDeadBombSound();
        Stage2Chapter.Instance.bossFighting = false;
        Stage2Chapter.Instance.dialogSchedule = 50;
        Destroy(gameObject);
    }
}
