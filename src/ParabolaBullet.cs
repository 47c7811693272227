/*
 * Flies a spinning bullet on a random arc, with a horizontal speed of -2 to 2 and a starting
 * upward speed of 5 to 7, while gravityY builds up by -3.4 per second. For example, with moveY 6
 * the rise stops after about 1.76 s. Touching a ClearWall plays the death effect and removes the
 * bullet.
 */
using UnityEngine;

public class ParabolaBullet : MonoBehaviour
{

    private float moveX = 1f , moveY = 6f;
    private float gravityY;
    void Start()
    {
        moveX = UnityEngine.Random.Range(-2f, 2f);
        moveY = UnityEngine.Random.Range(5f, 7f);
    }

    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) 
        {

            gravityY -= 3.4f * Time.deltaTime;
            transform.Rotate(Vector3.forward * 350f * Time.deltaTime);
            transform.position = transform.position + new Vector3(moveX * Time.deltaTime, (moveY + gravityY) * Time.deltaTime, 0);
        }
    }

    void OnTriggerEnter2D(Collider2D col) // 碰撞销毁
    {

        if (col.tag == "ClearWall") // 清理墙标签
        {
            GameFunction.Instance.DeadAnime(gameObject, 0.6f);
            Destroy(gameObject);
        }
    }
}
