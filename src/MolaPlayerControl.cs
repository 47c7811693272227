/*
 * Drives a player character in a Unity 2D shooter. On Start it reads upgrade levels from
 * PlayerPrefs to set health, energy, fire intervals and attack range, registers states on a
 * finite-state machine and picks the starting state from the current stage. Each frame while the
 * game is playing it regenerates health and energy, recolors the bars, runs the current state's
 * doSomthing with this object and counts down invulnerability. Hostile trigger contacts cost one
 * health and start a blinking invulnerable period, while item triggers add small amounts and
 * counters. The orange control routine reads the keyboard to move, aim, fire and bomb through the
 * static MolaControl instance.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Awake stores this component in the static Instance, so other scripts reach whichever player
/// object woke last.
/// </summary>
public class MolaPlayerControl : MonoBehaviour
{
    // 實作單例模式（ Singleton Pattern )
    public static MolaPlayerControl Instance;

    //FSM
    FSMMachine fsm = new FSMMachine();
    
    //State
    public MolaNormalState molaNormalState = new MolaNormalState();
    public MolaOrangeState molaOrangeState = new MolaOrangeState();
    public MolaJumpState molaJumpState = new MolaJumpState();
    public MolaJumpGravityState molaJumpGravityState = new MolaJumpGravityState();
    public MolaJumpDownState molaJumpDownState = new MolaJumpDownState();
    
    //Move
    public float MolaMoveSpeed_high = 0.1f;
    public float MolaMoveSpeed_low = 0.04f;
    public float currentSpeed = 0.1f;

    private float OBAngle;
    /// <summary>
    /// Compared by exact equality with MolaControl's high speed to decide whether the aim angle may
    /// turn, and it stays 0.1 until the orange control sets it.
    /// </summary>
    private float moveSpeed = 0.1f;
    /// <summary>
    /// Accumulates how long Z has been held and is reset on release; the modulo checks in the
    /// orange control derive firing and sound timing from it.
    /// </summary>
    private float bubbleSoundTime;
    public float shotSpeed = 1f;
    public float shotSpeed_Orange = 1f;

    public GameObject checkPoint;
    public GameObject BlackBG;
    
    //Bullets
    public ObjectPool shotBulletsPool;
    public ObjectPool orangeBulletsPool;
    public GameObject BubbleBullet;
    public GameObject OrangeBullet;
    public GameObject OrangeTachie;
    public GameObject OrangeBombBullet;
    public GameObject OrangeWater;


    //體力
    public float MolaMaxHp;
    public float MolaHp;
    public float reMolaHp;
    public Image Hpbar;
    /// <summary>
    /// Bar alpha that the orange control moves between 0 and 0.5 and that Update writes into the
    /// bar color each frame.
    /// </summary>
    public float HpbarColora;


    //能量
    public float MolaMaxMp;
    public float MolaMp;
    public float reMolaMp;
    public Image Mpbar;
    public float MpbarColora;


    //數值
    public float superTime;
    public float attackRange;
    public int powerLevel;
    public int heartAmount;
    public int starAmount;
    public GameObject HpHeart;
    public GameObject MpStar;
    public Text HpText, MpText;


    void Awake()
    {
        // 設定 Instance 為 Singleton 物件
        Instance = this;
    }

    void Start()
    {
        #region 數值初始化，取得等級
        // PlayerPrefs.GetInt returns 0 for a missing key, so HealthLevel 1 gives 3 max health,
        // level 3 gives 5 and an unset level gives 2.
        MolaMaxHp = 3 + PlayerPrefs.GetInt("HealthLevel") - 1;
        MolaHp = 3 + PlayerPrefs.GetInt("HealthLevel") - 1;
        // Health regained per second: RegenerationLevel 1 gives 0.02 and level 3 gives 0.03.
        reMolaHp = 0.02f + ((PlayerPrefs.GetInt("RegenerationLevel") - 1) * 0.005f);


        MolaMaxMp = 1 + PlayerPrefs.GetInt("EnergyLevel") - 1;
        // The bomb needs 1 energy, so at EnergyLevel 1 the missing 0.2 takes 10 seconds to
        // regenerate at the base rate of 0.02 per second.
        MolaMp = 0.8f;
        reMolaMp = 0.02f + ((PlayerPrefs.GetInt("EnergyRecoveryLevel") - 1) * 0.005f);


        this.GetComponent<SpriteRenderer>().color = new Vector4(0f, 0f, 0f, 1f);   //角色顏色刷為不透明

        powerLevel = PlayerPrefs.GetInt("PowerLevel");
        // Each PowerLevel shortens both fire intervals; for example level 5 gives 1 - 0.3 = 0.7
        // seconds for bubbles and 0.08 - 0.025 = 0.055 seconds for orange bullets.
        shotSpeed = 1f - 0.06f * powerLevel;     //1 - 6%
        shotSpeed_Orange = 0.08f - (0.005f) * powerLevel;  // 0.08 - 0.5%
        // AttackRangeLevel 1 gives 0, and each further level adds 0.5.
        attackRange = (PlayerPrefs.GetInt("AttackRangeLevel") - 1) * 0.5f;
        heartAmount = PlayerPrefs.GetInt("HeartAmount");
        starAmount = PlayerPrefs.GetInt("StarAmount");
        #endregion

        #region 狀態
        //================================================================
        fsm.AddState(molaNormalState);
        fsm.AddState(molaOrangeState);
        fsm.AddState(molaJumpState);
        fsm.AddState(molaJumpDownState);               

        fsm.currentstate = molaNormalState;

        // These assignments replace whatever speeds the inspector held.
        MolaMoveSpeed_high = 6f;
        MolaMoveSpeed_low = 2.4f;
        #endregion

        #region 判斷關卡
        // Stage 1 selects the normal state and stage 2 the orange state; any other value keeps the
        // normal state assigned above.
        if (PlayerPrefs.GetInt("CurrentStage") == 1)
        {
            ToState(molaNormalState);
        }
        else if (PlayerPrefs.GetInt("CurrentStage") == 2)
        {
            ToState(molaOrangeState);
        } 
        #endregion
    }

    void Update()
    {
        // Regeneration, bar colors, the state update and the invulnerability countdown run only
        // while playing, but the fill amounts at the end update in every status.
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            //日常回血及回能量
            if (!GameFunction.Instance.talking)
            {
                MolaHp = Mathf.Clamp(MolaHp + reMolaHp * Time.deltaTime, 0, MolaMaxHp);
                MolaMp = Mathf.Clamp(MolaMp + reMolaMp * Time.deltaTime, 0, MolaMaxMp);
            }

            #region 血條 / 能量條
            //生命值及能量值計算(血條)
            if (MolaHp <= 1f)
            {
                Hpbar.color = Color.HSVToRGB(0, 1f, 1f);
            }
            else
            {
                // Hue runs from 0.16 at no health to 0.35 at full; for example half health gives
                // 0.5 * 0.19 + 0.16 = 0.255, and at or below 1 health the hue is forced to 0.
                Hpbar.color = Color.HSVToRGB((MolaHp / MolaMaxHp) * 0.19f + 0.16f, 1f, 1f);
            }

            //能量值計算(能量條)
            if (MolaMp < 1)
            {
                // The darker yellow marks energy below the 1 needed for a bomb.
                Mpbar.color = new Vector4(0.6f, 0.6f, 0f, MpbarColora);
            }
            else
            {
                Mpbar.color = new Vector4(0.9f, 0.9f, 0f, MpbarColora);
            } 


                    
            // HSVToRGB yields alpha 1, so the alpha is reapplied afterwards from HpbarColora.
            Hpbar.color = new Vector4(Hpbar.color.r, Hpbar.color.g, Hpbar.color.b, HpbarColora);

            #endregion
            
            
            fsm.currentstate.doSomthing(this.gameObject);  //呼叫 狀態機內 現狀態的doSomthing函式，並把自己 this 送出


            //無敵倒數
            if (superTime <= 0)
            {
                // Written every frame once invulnerability ends, which also replaces the opaque
                // black set in Start.
                this.gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 1f);    //無敵結束透明度設定1
            }
            else
            {
                //無敵
                superTime -= Time.deltaTime;
            }
        }

        Hpbar.fillAmount = MolaHp / MolaMaxHp;
            Mpbar.fillAmount = MolaMp / MolaMaxMp;
    }

    #region 碰撞
    /// <summary>
    /// Trigger stay fires on every physics step while overlapping, so only the superTime gate keeps
    /// one contact from draining health repeatedly.
    /// </summary>
    public void OnTriggerStay2D(Collider2D col)
    {
        //受傷
        if (superTime <= 0)
        {
            if (col.tag == "Enemy" || col.tag == "EnemyBullet" || col.tag == "Enemy2" || col.tag == "Boss" || col.tag == "WaterBullets")
            {
                // Starting invulnerability before the health loss stops later physics steps of the
                // same contact from hitting again.
                superMolaTime(3);

                MolaHp -= 1;
                // Each hit grants 0.1 energy.
                MolaMp = Mathf.Clamp(MolaMp + 0.1f, 0, MolaMaxMp);

                SourceFunction.Instance.isHitSound();

                GameFunction.Instance.DeadAnime(this.gameObject, 5);

                // At zero health the game pauses, this object is deactivated, which also stops its
                // Update, and the black background is shown.
                if (MolaHp <= 0)
                {
                    GameFunction.Instance.gameStatus = GameFunction.GameStatus.Pause;
                    this.gameObject.SetActive(false);
                    BlackBG.SetActive(true);
                }
            }
        }
        
        //撿道具
        if (col.tag == "Item_hp")
        {
            // Each item restores 0.02 and adds to its counter.
            MolaHp = Mathf.Clamp(MolaHp + 0.02f, 0f, MolaMaxHp);
            heartAmount = heartAmount + 1;
            Destroy(col.gameObject);
        }
        if (col.tag == "Item_mp")
        {
            MolaMp = Mathf.Clamp(MolaMp + 0.02f, 0f, MolaMaxMp);
            starAmount = starAmount + 1;
            Destroy(col.gameObject);
        }
    }
    #endregion

    /// <summary>
    /// Two repeating invokes offset by 0.1 seconds alternate the alpha between 0.15 and 0.9, so the
    /// sprite blinks with a 0.2 second period until superTime runs out.
    /// </summary>
    public void superMolaTime(float sec)
    {
        superTime = sec;
        InvokeRepeating("DisableMola", 0f, 0.2f);
        InvokeRepeating("EnableMola", 0.1f, 0.2f);
    }

    void EnableMola()
    {
        if (superTime > 0)
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 0.9f);      //無敵時間中間閃半透明
        }
        else
        {
            // CancelInvoke without arguments stops every invoke on this component, so whichever
            // callback sees the expiry ends both.
            CancelInvoke();
        }

    }

    void DisableMola()
    {
        if (superTime > 0)
        {
            this.gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 0.15f);       //無敵時間兩端半透明
        }
        else
        {
            CancelInvoke();
        }

    }

    public void shotBubbleBullet()
    {
        // Spawns 0.65 units to the right of the player with the player's rotation.
        Instantiate(BubbleBullet,
            this.gameObject.transform.position + new Vector3(0.65f, 0f),
            transform.rotation);       //呼叫Prefab生子彈
    }

    public void shotBullet()
    {
        // Takes a bullet from the pool at the same offset instead of instantiating a new one.
        shotBulletsPool.ReUse(
                this.gameObject.transform.position + new Vector3(0.65f, 0f),
                transform.rotation);       //呼叫Prefab生子彈
    }

    public void OrangeBomb()
    {
        // Both prefabs spawn at fixed world positions, not relative to the player.
        Instantiate(OrangeTachie,
            new Vector3(-4, 4),
            transform.rotation);       //呼叫Prefab生子彈


        Instantiate(OrangeWater,
            new Vector3(0, -6),
            transform.rotation);
    }


    //===============================================================
    public void ToState(BaseState state)
    {
        // Only swaps the reference; no enter or exit code runs here.
        fsm.currentstate = state;
    }

    #region Orange移動
    void molaOrangeControl()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Each held arrow adds its own step scaled by frame time, so diagonals combine two
            // steps.
            transform.position += new Vector3(0, moveSpeed * Time.deltaTime, 0);
            if (moveSpeed == MolaControl.Instance.MolaMoveSpeed_high)
            {
                // Turns the aim at 300 degrees per second only at high speed, so holding shift
                // freezes the aim; from 0, holding Up reaches 90 in 0.3 seconds.
                OBAngle = Mathf.MoveTowardsAngle(OBAngle, 90, 300 * Time.deltaTime);        //子彈角度調整        --↑
            }
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            transform.position += new Vector3(0, -moveSpeed * Time.deltaTime, 0);
            if (moveSpeed == MolaControl.Instance.MolaMoveSpeed_high)
            {
                OBAngle = Mathf.MoveTowardsAngle(OBAngle, 270, 300 * Time.deltaTime);        //子彈角度調整↓
            }
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.position += new Vector3(moveSpeed * Time.deltaTime, 0, 0);
            if (moveSpeed == MolaControl.Instance.MolaMoveSpeed_high)
            {
                OBAngle = Mathf.MoveTowardsAngle(OBAngle, 0, 300 * Time.deltaTime);        //子彈角度調整
            }
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.position += new Vector3(-moveSpeed * Time.deltaTime, 0, 0);
            if (moveSpeed == MolaControl.Instance.MolaMoveSpeed_high)
            {
                OBAngle = Mathf.MoveTowardsAngle(OBAngle, 180, 300 * Time.deltaTime);        //子彈角度調整
            }
        }

        // Keeps the player inside x -5..5 and y -3..3 with z fixed at 0.
        transform.position = new Vector3(
                           Mathf.Clamp(transform.position.x, -5f, 5f),        //Mathf.Clamp 限制輸入數值範圍(目標數值, 最小, 最大)
                           Mathf.Clamp(transform.position.y, -3f, 3f),
                           0.0f);
        #endregion

        #region 低速移動清晰
        // Shift selects slow speed, fades the checkPoint in and raises bar alpha by 0.1 per frame
        // up to 0.5; releasing it reverses all three.
        if (Input.GetKey(KeyCode.LeftShift))
        {
            moveSpeed = MolaControl.Instance.MolaMoveSpeed_low;
            GameFunction.Instance.FadeInOut(MolaControl.Instance.checkPoint, 12.5f / 2);
            MolaControl.Instance.HpbarColora = Mathf.Clamp(MolaControl.Instance.HpbarColora + 0.1f, 0, 0.5f);
            MolaControl.Instance.MpbarColora = Mathf.Clamp(MolaControl.Instance.MpbarColora + 0.1f, 0, 0.5f);
        }
        else
        {
            GameFunction.Instance.FadeInOut(MolaControl.Instance.checkPoint, -12.5f / 2);
            moveSpeed = MolaControl.Instance.MolaMoveSpeed_high;
            MolaControl.Instance.HpbarColora = Mathf.Clamp(MolaControl.Instance.HpbarColora - 0.1f, 0, 0.5f);
            MolaControl.Instance.MpbarColora = Mathf.Clamp(MolaControl.Instance.MpbarColora - 0.1f, 0, 0.5f);
        }
        #endregion

        #region 發射子彈
        if (Input.GetKey(KeyCode.Z))
        {
            bubbleSoundTime += Time.deltaTime;

            // Fires when the held time has just crossed a multiple of the interval; with 0.7 and
            // frames of 0.016, time 0.71 gives 0.01, which is at most 0.016, and the first frame
            // always fires because dt % 0.7 equals dt.
            if (bubbleSoundTime % MolaControl.Instance.shotSpeed <= Time.deltaTime)
            {
                MolaControl.Instance.shotBubbleBullet();
            }

            if (bubbleSoundTime % MolaControl.Instance.shotSpeed_Orange <= Time.deltaTime)
            {
                // Fires orange bullets at OBAngle from a point offset up and right of the player.
                BulletsFunction.Instance.ShootAround(new Vector3(transform.position.x + 0.1f, transform.position.y + 0.5f, 0),
                                                        MolaControl.Instance.OrangeBullet, 1, 5f, OBAngle, 0.1f);
            }

            // The shooting sound follows the same rule on its own 0.15 second interval.
            if (bubbleSoundTime % 0.15f <= Time.deltaTime)
            {
                SourceFunction.Instance.shotBubbleSound();
            }
        }

        if (Input.GetKeyUp(KeyCode.Z))
        {
            // Resetting makes the next press fire on its first frame.
            bubbleSoundTime = 0;
        }
        #endregion

        #region 釋放大招
        // GetKeyDown limits it to one bomb per press, and only with at least 1 energy.
        if (Input.GetKeyDown(KeyCode.X) && MolaControl.Instance.MolaMp >= 1)                      //炸彈
        {
            MolaControl.Instance.MolaMp -= 1;
            MolaControl.Instance.superMolaTime(4f);       //無敵4秒
            MolaControl.Instance.OrangeBomb();                //炸彈函式
        }
        #endregion

    }
}
