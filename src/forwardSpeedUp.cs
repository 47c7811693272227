/*
 * Bullet that starts at rest and speeds up along its facing to a top speed set by the spawn z, or
 * 2.5 when z is 0.
 */
using UnityEngine;
/// <summary>
/// 加速子弹
/// </summary>
public class forwardSpeedUp : MonoBehaviour
{
    //速度相关
    private float moveSpeed;
    private float moveSpeedMax;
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
            // Each frame adds one fiftieth of the top speed, so full speed always takes 50 frames
            // whatever the top speed is, about 0.83 s at 60 fps.
            moveSpeed = Mathf.Clamp(moveSpeed + moveSpeedMax/50, 0, moveSpeedMax);
            transform.position += transform.right.normalized * moveSpeed * Time.deltaTime;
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
