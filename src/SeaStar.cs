/*
 * Sea star enemy whose spawn z picks one of four movement states and an hp value, and for modes 0
 * and 3 a timed removal. Start reads and clears z, registers the chosen state and makes it
 * current. Update then calls that state each frame while the game is playing. Each player bullet
 * overlap costs one hp, and the loot dropped at 0 also depends on the mode.
 */
using UnityEngine;

public class SeaStar : MonoBehaviour
{
    public int hp = 150;
    private FSMMachine fsm = new FSMMachine();

    /// <summary>
    /// All four state objects are created with every sea star, but Start registers only the one its
    /// mode picks.
    /// </summary>
    public SeaStarfsm seaStarfsm = new SeaStarfsm();
    public SeaStarfsm_1 seaStarfsm_1 = new SeaStarfsm_1();
    public SeaStarfsm_2 seaStarfsm_2 = new SeaStarfsm_2();
    public SeaStarfsm_3 seaStarfsm_3 = new SeaStarfsm_3();

    public int mode; // Start is called before the first frame update
    void Start()
    {
        //怪物模式获取
        mode = (int)gameObject.transform.position.z;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        switch (mode)
        {
            case 0:
                {
                    hp = 150;

                    //状态管理
                    fsm.AddState(seaStarfsm);
                    fsm.currentstate = seaStarfsm;
                    // A mode 0 star is removed through Dead after six seconds even if it is never
                    // shot, so it plays the death effect and sound but drops no loot.
                    Invoke("Dead",6);
                    break;
                }
            case 1:
                {
                    hp = 14;
                    fsm.AddState(seaStarfsm_1);
                    fsm.currentstate = seaStarfsm_1;
                    break;
                }
            case 2:
                {
                    hp = 15;
                    fsm.AddState(seaStarfsm_2);
                    fsm.currentstate = seaStarfsm_2;
                    break;
                }
            case 3:
                {
                    // Mode 3 has 650 hp and leaves after twenty seconds. If that timer fires
                    // first, Dead runs without the loot loop.
                    hp = 650;
                    fsm.AddState(seaStarfsm_3);
                    fsm.currentstate = seaStarfsm_3;
                    Invoke("Dead", 20);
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
            // Only the hit that reaches exactly 0 runs the loot and Dead, so extra overlaps in the
            // same step do not repeat them.
            if (hp == 0)
            {
                // Mode 0 drops six stars, mode 3 drops six hearts and six stars, and modes 1 and 2
                // drop one star. An unlisted z that fell back to state 0 in Start keeps its own
                // number here, so it gets the single star, not six.
                switch (mode)
                {
                    case 0:
                        {
                            for (int i = 0; i < 6; i++)
                            {
                                Instantiate(GameFunction.Instance.item_star, new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f), 0), Quaternion.Euler(0f, 0f, 0f));
                            }
                            break;
                        }
                    case 3:
                        {
                            for (int i = 0; i < 6; i++)
                            {
                                Instantiate(GameFunction.Instance.item_heart, new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f), 0), Quaternion.Euler(0f, 0f, 0f));
                                Instantiate(GameFunction.Instance.item_star, new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f), 0), Quaternion.Euler(0f, 0f, 0f));
                            }
                            break;
                        }
                    default:
                        {
                            Instantiate(GameFunction.Instance.item_star, new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.5f, 0.5f), 0), Quaternion.Euler(0f, 0f, 0f));
                            break;
                        }
                }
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
