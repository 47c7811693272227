using UnityEngine;

/// <summary>
/// Reef obstacle. It scrolls left, soaks 230 hits, then drops hearts and stars and stays as a
/// wreck.
/// </summary>
public class SeaReef : MonoBehaviour
{
    public int hp = 250;

    //移动速度
    private float moveSpeed = -3.6f;

    public Sprite deadPic;


    //受击时间
    private float hurtTime;


    void Start()
    {
        // Start overrides both the 250 default and any inspector value.
        hp = 230;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            hurtTime = Mathf.Clamp01(hurtTime - Time.deltaTime);
            //移动
            transform.position += new Vector3(moveSpeed * Time.deltaTime, 0, 0);
            
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "PlayerBullet" && hp > 0)
        {
            hp--;
            GameFunction.Instance.BubbleDead(col.gameObject);
            // After death the wreck takes no more hits, so this branch cannot repeat for the same
            // reef, even for bullets that land in the same physics step.
            if (hp <= 0)
            {
                // Five heart and star pairs, scattered a little more upward (-0.3..0.7) than
                // sideways.
                for (int i = 0; i < 5; i++)
                {
                    Instantiate(GameFunction.Instance.item_heart, new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.3f, 0.7f), 0), Quaternion.Euler(0f, 0f, 0f));
                    Instantiate(GameFunction.Instance.item_star, new Vector3(transform.position.x + Random.Range(-0.5f, 0.5f), transform.position.y + Random.Range(-0.3f, 0.7f), 0), Quaternion.Euler(0f, 0f, 0f));
                }
               
                Dead();
            }
            // This still runs after Dead on the killing hit, so the wreck may flash briefly.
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
        // Unlike the other enemies the reef is not destroyed. It switches to deadPic, stops taking
        // hits and keeps scrolling until a ClearWall removes it.
        GameFunction.Instance.DeadAnime(gameObject, 4);
        SourceFunction.Instance.EnemyDeadSound();

        
        GetComponent<SpriteRenderer>().sprite = deadPic;
        // The wreck is harmless background; its collider stays on so the ClearWall still removes it.
        gameObject.tag = "BackGround";
    }

    /// <summary>
    /// 受击效果
    /// </summary>
    void Hurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1, 0.5f, 0.5f, GetComponent<SpriteRenderer>().color.a);
        Invoke("NoHurts", 0.05f);
    }

    void NoHurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, GetComponent<SpriteRenderer>().color.a);
        if (hurtTime>0)
        {
            Invoke("Hurts", 0.05f);
        }
    }
}
