using UnityEngine;

/// <summary>
/// Jellyfish enemy. Its z spawn coordinate picks the behaviour mode; it flashes when hit and fires
/// a ring of bullets when killed.
/// </summary>
public class Je11yFish : MonoBehaviour
{
    public int hp = 15;

    //受击时间
    private float hurtTime;

    private FSMMachine fsm = new FSMMachine();

    private JellyFishfsm jellyfishfsm = new JellyFishfsm();

    public int mode; 
    void Start()
    {
        //怪物模式获取
        mode = (int)gameObject.transform.position.z;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        // Mode 0 is the only behaviour; any other mode falls back to it, so Update always has a
        // state to run.
        switch (mode)
        {
            case 0:
                {
                    hp = 9;
                    //状态管理
                    fsm.AddState(jellyfishfsm);
                    fsm.currentstate = jellyfishfsm;
                    break;
                }
            default:
                goto case 0;
        }
        
    }


    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // The flash timer counts down to 0 and is clamped to 0..1.
            hurtTime = Mathf.Clamp01(hurtTime - Time.deltaTime);
            //状态机
            fsm.currentstate.doSomthing(gameObject);
        }
    }


    /// <summary>
    /// This runs on every physics step while overlapping. Each hit destroys the player bullet
    /// through BubbleDead, so one bullet costs one hp.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "PlayerBullet")
        {
            hp--;
            GameFunction.Instance.BubbleDead(col.gameObject);
            // The check uses == 0, so the death burst happens once even when several bullets hit in
            // one physics step, before Destroy takes effect.
            if (hp == 0)
            {
                // Fires an 8-bullet ring on death before the object is destroyed.
                BulletsFunction.Instance.ShootAround(transform.position, BulletsFunction.Instance.forwardBullet_white[3], 8, 2.7f, 30f, 0.1f);
                SourceFunction.Instance.shotBulletsSound();
                Dead();
            }
            // Setting hurtTime keeps the Hurts/NoHurts cycle going; each new hit extends the
            // flashing by 0.1 s.
            hurtTime = 0.1f;
            Invoke("Hurts", 0);
        }
        if (col.tag == "ClearWall")
        {
            Destroy(gameObject);
        }

    }

    /// <summary>
    /// 死亡效果
    /// </summary>
    void Dead()
    {
        GameFunction.Instance.DeadAnime(gameObject, 1);

        SourceFunction.Instance.EnemyDeadSound();

        Destroy(gameObject);
    }

    /// <summary>
    /// 受击效果
    /// </summary>
    void Hurts()
    {
        // The tint is kept but alpha is preserved, so fades set elsewhere are not overwritten.
        GetComponent<SpriteRenderer>().color = new Vector4(1, 0.5f, 0.5f, GetComponent<SpriteRenderer>().color.a);
        Invoke("NoHurts", 0.05f);
    }

    void NoHurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, GetComponent<SpriteRenderer>().color.a);
        // Tint and clear alternate every 0.05 s until hurtTime reaches 0.
        if (hurtTime > 0)
        {
            Invoke("Hurts", 0.05f);
        }
    }
}
