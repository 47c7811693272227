/*
 * Enemy that reads its mode from the spawn z, sets z back to 0, and while the game is playing runs
 * the state that mode picks. Mode 0 runs the falling POfsm path. Modes 1 and 2 both run the rising
 * POfsm_2 path. Each mode sets hp to 10. Each player bullet overlap costs one hp, and at 0 the
 * enemy drops one star and is destroyed.
 */
using UnityEngine;

public class PterophyllumOrangeAction : MonoBehaviour
{
    public int hp = 50;
    private FSMMachine fsm = new FSMMachine();

    private POfsm pofsm = new POfsm();
    private POfsm_2 pofsm_2 = new POfsm_2();

    public int mode; 
    // Start is called before the first frame update
    void Start()
    {
        //怪物模式获取
        mode = (int)gameObject.transform.position.z;
        // z is cleared after it is read, so the mode value does not stay in the object's position.
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        switch (mode)
        {
            case 0:
                {
                    hp = 10;
                    //状态管理
                    fsm.AddState(pofsm);
                    fsm.currentstate = pofsm;
                    break;
                }
            case 1:
                {
                    hp = 10;
                    fsm.AddState(pofsm_2);
                    fsm.currentstate = pofsm_2;
                    break;
                }
            case 2:
                {
                    hp = 10;
                    fsm.AddState(pofsm_2);
                    fsm.currentstate = pofsm_2;
                    break;
                }
            // Any other z falls back to mode 0, so Update always has a state to call.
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
            // The check is equality, not <=, so only the hit that lands exactly on 0 drops the
            // star and calls Dead, even when several bullets overlap in one physics step.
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
