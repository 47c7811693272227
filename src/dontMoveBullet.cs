using UnityEngine;

/// <summary>
/// A stationary bullet that removes itself after a lifetime taken from its spawn z.
/// </summary>
public class dontMoveBullet : MonoBehaviour
{
    //存活时间
    float suicideTime = 2.5f;
    // Start is called before the first frame update
    void Start()
    {
        //生存时间
        if (transform.position.z == 0)
        {
            suicideTime = 2.5f;
        }
        else
        {
            suicideTime = transform.position.z;
            transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        }
        // Invoke runs on scaled time whether or not the game is playing, so a paused bullet still
        // expires.
        Invoke("suicide", suicideTime);


    }

    // Update is called once per frame
    void Update()
    {

    }

    //碰撞检测
    void OnTriggerEnter2D(Collider2D col)
    {

        // Leaving through the ClearWall plays the death effect as well as destroying the bullet.
        if (col.tag == "ClearWall")
        {
            GameFunction.Instance.DeadAnime(gameObject, 0.6f);
            Destroy(gameObject);
        }
        
    }

    /// <summary>
    /// 自杀
    /// </summary>
    void suicide()
    {

        Destroy(gameObject);

    }
}
