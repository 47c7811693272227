/*
 * Runs the player character. Start loads stats from saved player data. On each playing frame,
 * Update regenerates HP and MP, tints and fades the two bars, then hands movement and shooting to
 * the current BaseState of an FSMMachine. The states reach back through the static Instance for
 * speeds, bar alphas and firing, so Awake must set Instance before any state runs. Touching a
 * hazard tag costs one HP and starts a blinking invulnerable period; item tags add HP, MP and
 * pickup counts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// A player mode. Its doSomthing runs once per frame with the player object, but only while the
/// game status is isPlaying.
/// </summary>
public abstract class BaseState
{
    public abstract void doSomthing(GameObject gobj);
}

/// <summary>
/// Switching modes only assigns currentstate. The states list records what was added and is not
/// read by the code here.
/// </summary>
public class FSMMachine
{
    public BaseState currentstate;
    public List<BaseState> states;
    //初始化持有变量
    public FSMMachine()
    {
        states = new List<BaseState>();
    }

    public void AddState(BaseState state)
    {
        states.Add(state);
    }

}
public class MolaControl : MonoBehaviour
{
    public static MolaControl Instance;
    public GameObject Dialog;
    public GameObject checkPoint;
    public GameObject BlackBG;
    public GameObject BubbleBullet;
    public GameObject OrangeBullet;
    public GameObject OrangeTachie;
    public GameObject OrangeWater;
    public GameObject hurtAnimation;
    public float MolaMaxHp;
    public float MolaHp;
    public float reMolaHp;
    public Image Hpbar;
    public float HpbarColora;
    public float MolaMaxMp;
    public float MolaMp;
    public float reMolaMp;
    public Image Mpbar;
    public float MpbarColora;
    public float superTime;
    public float attackRange;
    public int powerLevel;
    public int heartAmount;
    public int starAmount;
    public GameObject HpHeart;
    public GameObject MpStar;
    public Text HpText;
    public Text MpText;

    private FSMMachine fsm = new FSMMachine();
    public MolaNormalState molaNormalState = new MolaNormalState();
    public MolaOrangeState molaOrangeState = new MolaOrangeState();
    public MolaJumpState molaJumpState = new MolaJumpState();
    public MolaJumpGravityState molaJumpGravityState = new MolaJumpGravityState();
    public MolaJumpDownState molaJumpDownState = new MolaJumpDownState();

    public float MolaMoveSpeed_high = 0.1f;
    public float MolaMoveSpeed_low = 0.04f;
    public float currentSpeed = 0.1f;
    public float shotSpeed = 0.01665f;
    public float shotSpeed_Orange = 1f;
    public bool isShoting;
    /// <summary>
    /// A collider with any of these tags hurts the player in OnTriggerStay2D.
    /// </summary>
    private string[] tagName = { "Enemy", "EnemyBullet", "Enemy2", "Boss", "WaterBullets" };

    /// <summary>
    /// Found by name in Start and may be null, so Update checks it before tinting.
    /// </summary>
    private GameObject redHurt;

    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        GameFunction.Instance.LoadPlayerData();
        //initial healthBar setting
        MolaMaxHp = 5f + (GameFunction.Instance.playerdata.Health - 1) * 0.5f;
        MolaHp = MolaMaxHp;
        if (LessonFunction.Instance.cheating)
        {
            reMolaHp = 1;
        }
        else
        {
            // This is a per-second rate, since Update multiplies it by deltaTime. Regeneration 1
            // gives 0.01 HP per second and level 6 gives 0.02; the cheating flag gives a full
            // point per second.
            reMolaHp = 0.01f + (GameFunction.Instance.playerdata.Regeneration - 1) * 0.002f;
        }
        //initial energyBar setting
        MolaMaxMp = 1f + (GameFunction.Instance.playerdata.Energy - 1) * .5f;
        // MP starts 0.1 below its maximum. With Energy 1 it starts at 0.9, so the special, which
        // needs a full point, must wait for regeneration.
        MolaMp = 1f + (GameFunction.Instance.playerdata.Energy - 1) * .5f - 0.1f;
        reMolaMp = 0.01f + (GameFunction.Instance.playerdata.EnergyRecovery - 1) * 0.002f;
        //initial Mola Status
        GetComponent<SpriteRenderer>().color = new Vector4(0, 0, 0, 1f);
        powerLevel = GameFunction.Instance.playerdata.Power;
        heartAmount = GameFunction.Instance.playerdata.HeartAmount;
        starAmount = GameFunction.Instance.playerdata.StarAmount;
        shotSpeed = 0.0165f;
        // Orange fire interval in seconds: Power 0 gives 0.08, Power 5 gives 0.05.
        shotSpeed_Orange = 0.08f - powerLevel * 0.006f;
        fsm.AddState(molaNormalState);
        fsm.AddState(molaOrangeState);
        fsm.AddState(molaJumpState);
        fsm.AddState(molaJumpDownState);
        fsm.currentstate = molaNormalState;
        MolaMoveSpeed_high = 4f;
        MolaMoveSpeed_low = 2f;
        // Any stage other than 1 or 2 keeps the normal state set just above.
        if (GameFunction.Instance.playerdata.CurrentStage == 1)
        {
            ToState(molaNormalState);
        }
        else if (GameFunction.Instance.playerdata.CurrentStage == 2)
        {
            ToState(molaOrangeState);
        }

        redHurt = GameObject.Find("redHurt");
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            if (Dialog.activeInHierarchy == false)
            {
                // Regeneration pauses while the dialog is shown, and both values stay between 0
                // and their maximum.
                MolaHp = Mathf.Clamp(MolaHp + reMolaHp * Time.deltaTime, 0, MolaMaxHp);
                MolaMp = Mathf.Clamp(MolaMp + reMolaMp * Time.deltaTime, 0, MolaMaxMp);
            }
            if (MolaHp <= 1)
            {
                Hpbar.color = Color.HSVToRGB(0f, 1f, 1f);
                if (redHurt)
                {
                    redHurt.GetComponent<SpriteRenderer>().color = Color.Lerp(redHurt.GetComponent<SpriteRenderer>().color, new Vector4(0.6f, 0.1f, 0.1f, 0.75f), 2f * Time.deltaTime);
                }

            }
            else
            {
                // Hue runs from 0.16 near empty to 0.35 at full, so half HP gives 0.255. At 1 HP
                // or less the bar turns pure red and the redHurt overlay fades in.
                Hpbar.color = Color.HSVToRGB(MolaHp / MolaMaxHp * 0.19f + 0.16f, 1f, 1f);
                if (redHurt)
                {
                    redHurt.GetComponent<SpriteRenderer>().color = Color.Lerp(redHurt.GetComponent<SpriteRenderer>().color, new Vector4(0.6f, 0.1f, 0.1f, 0f), 2f * Time.deltaTime);
                }
            }
            if (MolaMp < 1)
            {
                Mpbar.color = new Vector4(0.6f, 0.6f, 0, MpbarColora);
            }
            else
            {
                Mpbar.color = new Vector4(0.9f, 0.9f, 0, MpbarColora);
            }
            // HSVToRGB returns an opaque colour, so the alpha is put back afterwards.
            Hpbar.color = new Vector4(Hpbar.color.r, Hpbar.color.g, Hpbar.color.b, HpbarColora);

            // The gravity state shows and fades the HP bar itself.
            if (fsm.currentstate != molaJumpGravityState)
            {
                HpbarColora = Mathf.Clamp(HpbarColora + 0.1f, 0, 0.5f);
            }

            fsm.currentstate.doSomthing(this.gameObject);

            // When invulnerability ends, the sprite returns to opaque white, overriding the blink
            // alpha.
            if (superTime <= 0)
            {
                gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 1f);
            }
            else
            {
                superTime -= Time.deltaTime;
            }

            
        }

        // The fills are set outside the status check, so they keep matching HP and MP while
        // paused.
        Hpbar.fillAmount = MolaHp / MolaMaxHp;
        Mpbar.fillAmount = MolaMp / MolaMaxMp;
    }

    public void OnTriggerStay2D(Collider2D col)
    {
        // This runs on every physics step of an overlap. The superTime gate limits damage to one
        // hit per 3-second invulnerable period.
        bool foundElement = tagName.Contains(col.tag);
        if (superTime <= 0 && foundElement)
        {
            superMolaTime(3f);
            MolaHp -= 1;
            MolaMp = Mathf.Clamp(MolaMp + 0.1f, 0, MolaMaxMp);
            SourceFunction.Instance.isHitSound();
            Instantiate(hurtAnimation, transform.position, transform.rotation);
            // At zero HP the game pauses, the player object is deactivated and BlackBG is shown.
            if (MolaHp <= 0)
            {
                GameFunction.Instance.gameStatus = GameFunction.GameStatus.Pause;
                gameObject.SetActive(false);
                BlackBG.SetActive(true);
            }
        }
        if(col.tag == "Item_hp")
        {
            MolaHp = Mathf.Clamp(MolaHp + 0.02f, 0, MolaMaxHp);
            heartAmount += 1;
            Destroy(col.gameObject);
        }
        if (col.tag == "Item_mp")
        {
            MolaMp = Mathf.Clamp(MolaMp + 0.02f, 0, MolaMaxMp);
            starAmount += 1;
            Destroy(col.gameObject);
        }
        if(col.tag == "itemCycleLine")
        {
            // The absorb circle grows to radius 18 while the player is inside this line and
            // returns to 2 on exit.
            GameObject.Find("absorbItemCycle").transform.GetComponent<CircleCollider2D>().radius = 18;
        }

    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "itemCycleLine")
        {
            GameObject.Find("absorbItemCycle").transform.GetComponent<CircleCollider2D>().radius = 2;
        }
    }

    public void superMolaTime(float sec)
    {
        superTime = sec;
        // Two repeating calls, 0.1 s apart on a 0.2 s period, switch alpha between 0.15 and 0.9
        // every 0.1 s. Once superTime reaches zero, the next call cancels every pending Invoke on
        // this component.
        InvokeRepeating("DisableMola", 0, 0.2f);
        InvokeRepeating("EnableMola", 0.1f, 0.2f);
    }

    private void EnableMola()
    {
        if (superTime > 0)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 0.9f);
        }
        else
        {
            CancelInvoke();
        }
    }

    private void DisableMola()
    {
        if (superTime > 0)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 0.15f);
        }
        else
        {
            CancelInvoke();
        }
    }

    public void shotBubbleBullet()
    {
        objPool.GetInstance().GetObj("BubblePlayerBullet", gameObject.transform.position + new Vector3(0.65f, 0, 0), transform.rotation);
    }

    public void shotOrangeBullet(float angle)
    {
        // The bullet starts 0.1 units along its direction from a point 0.1 right of and 0.5 above
        // the player, at z 5. For example, angle 90 gives (x+0.1, y+0.6, 5).
        float i = .1f * Mathf.Cos(angle * Mathf.Deg2Rad);
        float j = .1f * Mathf.Sin(angle * Mathf.Deg2Rad);
        Vector3 startPos = new Vector3(i, j, 5f) + new Vector3(transform.position.x + 0.1f, transform.position.y + 0.5f, 0);
        objPool.GetInstance().GetObj(OrangeBullet, startPos, Quaternion.Euler(0f, 0f, angle));

    }

    public void OrangeBomb()
    {
        Instantiate(OrangeTachie, new Vector3(-4, 4, 0), transform.rotation);
        Instantiate(OrangeWater, new Vector3(0, -6, 0), transform.rotation);

    }
    public void ToState(BaseState state)
    {
        fsm.currentstate = state;
    }
}
