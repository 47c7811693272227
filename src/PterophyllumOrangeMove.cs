/*
 * Runs an enemy that drifts in from the right, halts once it passes x = 3, fires one aimed bullet
 * after ShotTime seconds of halting, then drifts on 1.5 seconds later along its original slant.
 * Player bullets cost one of 20 hp and set off a short red flash through Hurts and NoHurts; zero
 * hp or a ClearWall destroys it.
 */
using UnityEngine;

public class PterophyllumOrangeMove : MonoBehaviour {

    public GameObject bullet;
    public GameObject DeadAnimation;

    public float MoveSpeedX;
    public float MoveSpeedY;

    public float BurnTime;
    public float ShotTime;

    public bool Shot;

    public int hp;

    public float hurtTime;

    public float aliveTime;

    public Vector3 target;
    // Use this for initialization
    void Start () {

        MoveSpeedX = -1.87F;

        MoveSpeedY = Random.Range(-0.31F, 0.31F);
        
        // aliveTime is public, so its Inspector value is the starting clock; BurnTime marks the
        // moment the fish stopped.
        BurnTime = aliveTime;

        ShotTime = 1;
        Shot = false;

        hp = 20;
    }
	
	// Update is called once per frame
	void Update () {
        if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            aliveTime += Time.deltaTime;

            //物件進入畫面則移動
            if (gameObject.transform.position.x >= 3)
            {
                gameObject.transform.position += new Vector3(MoveSpeedX * Time.deltaTime, MoveSpeedY * Time.deltaTime, 0);

                // Keeping BurnTime equal to aliveTime while moving makes aliveTime - BurnTime the
                // time since it halted: halting at 2.0 gives a shot at 3.0 and renewed drift at
                // 4.5.
                BurnTime = aliveTime;
            }
            else if (aliveTime - BurnTime >= ShotTime && !Shot)
            {
                target = BulletsFunction.Instance.molaPlayer.transform.position;

                BulletsFunction.Instance.TargetShoot(transform.position, bullet, GameFunction.Instance.GetAngle(transform.position, target), 1.5F);

                SourceFunction.Instance.shotBulletsSound();

                Shot = true;
            }
            //進入畫面後朝原本角度移動
            else if(Shot && aliveTime - BurnTime >= ShotTime + 1.5F)
            {
                gameObject.transform.position += new Vector3(MoveSpeedX * Time.deltaTime, MoveSpeedY * Time.deltaTime, 0);
            }
        }

        // Runs whether or not the game is playing; Clamp01 keeps it between 0 and 1, so the 0.1
        // set by a hit reaches 0 after 0.1 seconds.
        hurtTime = Mathf.Clamp01(hurtTime - Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        //若碰觸到子彈則扣血，扣完已死亡
        if (col.tag == "PlayerBullet")
        {
            hp -= 1;

            hurtTime = 0.1F;

            Invoke("Hurts", 0);

            GameFunction.Instance.BubbleDead(col.gameObject);
        
            if (hp == 0)
            {
                GameFunction.Instance.DeadAnime(gameObject, 0.6F);

                SourceFunction.Instance.EnemyDeadSound();

                Destroy(gameObject);
            }
        }

        //若碰觸到清除牆則消失
        if (col.tag == "ClearWall")
        {
            GameFunction.Instance.DeadAnime(gameObject, 1);

            Destroy(gameObject);
        }
    }

    void Hurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1F, 0.5F, 0.5F, GetComponent<SpriteRenderer>().color.a);
        //執行延遲函式
        Invoke("NoHurts", 0.05F);
    }

    /// <summary>
    /// Restores white but keeps alpha; while hurtTime is above zero it schedules Hurts again, so
    /// tint and white alternate every 0.05 seconds until the hit window ends.
    /// </summary>
    void NoHurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1F, 1F, 1F, GetComponent<SpriteRenderer>().color.a);

        if (hurtTime > 0)
        {
            Invoke("Hurts", 0.05F);
        }
    }



}
