/*
 * Seagull enemy that flies across the screen toward the side opposite its spawn. After 0.8 s it
 * starts firing bullets straight down. Each bullet overlap costs one hp and briefly tints the
 * sprite red through the Hurts and NoHurts pair, which keeps repeating while hurtTime is above 0.
 */
using UnityEngine;

public class SeaGull : MonoBehaviour
{
    public int hp = 8;

    //移动速度
    private float moveSpeed = -1.5f;

    //受击时间
    private float hurtTime;

    //射击时间
    private float shotTime;


    void Start()
    {
        hp = 8;
        if (transform.position.x > 0)
        {
            moveSpeed = -3.3f;
            // Spawned on the right, it mirrors its sprite to face left as it flies at -3.3.
            transform.localScale = new Vector3(-1 * transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }
        else
        {
            moveSpeed = 3.3f;
        }
    }



    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            hurtTime = Mathf.Clamp01(hurtTime - Time.deltaTime);
            //移动
            transform.position += new Vector3(moveSpeed * Time.deltaTime, 0, 0);
            //射击
            shotTime += Time.deltaTime;
            // shotTime % 0.3 is at most deltaTime only in the frame just after each multiple of
            // 0.3 s. So after 0.8 s the gull fires near 0.9, 1.2 and 1.5 s and so on, one downward
            // white bullet each time.
            if (shotTime > 0.8f && shotTime%0.3f <= Time.deltaTime)
            {
                BulletsFunction.Instance.TargetShoot(transform.position, 
                    BulletsFunction.Instance.forwardBullet_white[0], 270, 4.2f);
            }
        }
    }


    /// <summary>
    /// One hp per overlapping player bullet. Death comes once, at hp 0, and drops nothing.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "PlayerBullet")
        {
            hp--;
            GameFunction.Instance.BubbleDead(col.gameObject);
            if (hp == 0)
            {
                Dead();
            }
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
        GameFunction.Instance.DeadAnime(gameObject, 2);

        SourceFunction.Instance.EnemyDeadSound();

        Destroy(gameObject);
    }

    /// <summary>
    /// 受击效果
    /// </summary>
    void Hurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1, 0.5f, 0.5f, GetComponent<SpriteRenderer>().color.a);
        Invoke("NoHurts", 0.05f);
    }

    /// <summary>
    /// Hurts and NoHurts alternate every 0.05 s. A hit sets hurtTime to 0.1, which Update counts
    /// down, so the flashing stops once it reaches 0.
    /// </summary>
    void NoHurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, GetComponent<SpriteRenderer>().color.a);
        if (hurtTime>0)
        {
            Invoke("Hurts", 0.05f);
        }
    }
}
