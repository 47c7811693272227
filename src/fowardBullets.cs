/*
 * Bullet that moves at a constant speed along its facing while the game is playing. It is removed
 * with a death effect when it touches a ClearWall.
 */
using UnityEngine;

public class fowardBullets : MonoBehaviour
{
    private float moveSpeed;


    // Start is called before the first frame update
    void Start()
    {
        if (transform.position.z == 0)
        {
            moveSpeed = 2.5f;
        }
        else
        {
            // A nonzero spawn z is the speed and is then cleared; a z of 0 gives the default 2.5.
            moveSpeed = transform.position.z;
            transform.position = new Vector3(transform.position.x, transform.position.y, 0);

        }
    }

    // Update is called once per frame
    void Update()
    {
        //状态修改
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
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
