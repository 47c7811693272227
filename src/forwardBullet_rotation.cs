/*
 * Bullet that flies straight along its spawn facing while its sprite spins. It is removed with a
 * death effect when it touches a ClearWall.
 */
using UnityEngine;
/// <summary>
/// 旋转射击
/// </summary>
public class forwardBullet_rotation : MonoBehaviour
{

    private float moveSpeed;
    Vector3 moveDirection;
    // Start is called before the first frame update
    void Start()
    {
        // The direction is stored once here, so the 200 degrees per second of spin in Update turns
        // the sprite without bending the path.
        moveDirection = transform.right;
        // A nonzero spawn z is the speed and is then cleared; a z of 0 gives 2.5.
        if (transform.position.z == 0)
        {
            moveSpeed = 2.5f;
        }
        else
        {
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
            transform.Rotate(Vector3.forward * 200 * Time.deltaTime);
            transform.position += moveDirection.normalized * moveSpeed * Time.deltaTime;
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
