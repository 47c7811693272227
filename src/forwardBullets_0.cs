/*
 * Bullet that stays still for 2.5 s of play time and then speeds up along its facing to a top
 * speed taken from the spawn z, or 2.5 when z is 0.
 */
using UnityEngine;
/// <summary>
/// 加速子弹
/// </summary>
public class forwardBullets_0 : MonoBehaviour
{
    //速度相关
    private float moveSpeed;
    private float moveSpeedMax;
    //加速时间
    float moveTime = 2.5f;
    //时间计算
    float time;
    // Start is called before the first frame update
    void Start()
    {
        moveSpeed = 0;
        if (transform.position.z == 0)
        {
            moveSpeedMax = 2.5f;
        }
        else
        {
            moveSpeedMax = transform.position.z;
            transform.position = new Vector3(transform.position.x, transform.position.y, 0);

        }
    }

    // Update is called once per frame
    void Update()
    {
        //状态修改
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            time += Time.deltaTime;
            if (time > moveTime)
            {
                // Speed rises by 0.1 per frame, not per second, so the ramp depends on frame rate.
                // At 60 fps a top speed of 2.5 is reached after 25 frames, about 0.42 s.
                moveSpeed = Mathf.Clamp(moveSpeed + 0.1f, 0, moveSpeedMax);
                transform.position += transform.right.normalized * moveSpeed * Time.deltaTime;
            }
        }
    }


       //碰撞检测
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "ClearWall")
        {
            GameFunction.Instance.DeadAnime(gameObject, 0.6f);
            Destroy(gameObject);
        }
        

    }
}
