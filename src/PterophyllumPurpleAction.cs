using UnityEngine;

/// <summary>
/// Purple angelfish. Only z mode 0 is handled, and any other z falls back to it; it runs PPfsm
/// with 10 hp.
/// </summary>
public class PterophyllumPurpleAction : MonoBehaviour
{
    public int hp = 50;
    private FSMMachine fsm = new FSMMachine();

    private PPfsm ppfsm = new PPfsm();


    public int mode; 
    // Start is called before the first frame update
    void Start()
    {
        //怪物模式获取
        mode = (int)gameObject.transform.position.z;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        switch (mode)
        {
            case 0:
                {
                    hp = 10;
                    //状态管理
                    fsm.AddState(ppfsm);
                    fsm.currentstate = ppfsm;
                    break;
                }
            
            // Other modes fall back to mode 0, so Update always has a state to call.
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



    /// <summary>
    /// Each overlapping player bullet removes 1 hp and is itself removed.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "PlayerBullet")
        {
            hp--;
            GameFunction.Instance.BubbleDead(col.gameObject);
            // Exactly 0 triggers the single star drop and death.
            if (hp == 0)
            {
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
}
