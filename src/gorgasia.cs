using UnityEngine;

/// <summary>
/// Gorgasia enemy. Only z mode 0 gives it a state, and any other z falls back to it; killing it
/// drops three stars.
/// </summary>
public class Gorgasia : MonoBehaviour
{
    /// <summary>
    /// 35 hp is kept, since mode 0 does not override it.
    /// </summary>
    public int hp = 35;

    //移动速度
    public float moveSpeed = -3;

    private FSMMachine fsm = new FSMMachine();

    //状态实例
    public GorgasiaFsm gorgasiafsm = new GorgasiaFsm();

    public int mode; // Start is called before the first frame update
    void Start()
    {
        //怪物模式获取
        mode = (int)gameObject.transform.position.z;
        // The z read as the mode is cleared so it does not affect 2D position.
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        switch (mode)
        {
            case 0:
                {
                    //状态管理
                    fsm.AddState(gorgasiafsm);
                    fsm.currentstate = gorgasiafsm;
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
            //状态机
            fsm.currentstate.doSomthing(gameObject);
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "PlayerBullet")
        {
            hp--;
            GameFunction.Instance.BubbleDead(col.gameObject);
            // Only the hit that reaches 0 kills, so bullets landing in the same physics step do not
            // kill it again.
            if (hp == 0)
            {
                // Three stars, each scattered within ±0.5 units.
                for (int i = 0; i < 3; i++)
                    Instantiate(GameFunction.Instance.item_star, new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f), 0), Quaternion.Euler(0f, 0f, 0f));
                    
                Dead();
            }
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
    /// Called from an animation event so the Animator moves to its idle state once the intro
    /// animation ends.
    /// </summary>
    void AnimationEnd()
    {
        GetComponent<Animator>().SetBool("Idle", true);
    }
}
