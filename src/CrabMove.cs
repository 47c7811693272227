/*
 * Drives one enemy that slides left at a fixed speed while the game is playing, fires a
 * three-bullet volley toward molaPlayer about every two seconds, and removes itself past x = -6.
 * Each player bullet takes one of its 40 hp; reaching zero drops a heart item, plays the death
 * animation and sound, and destroys it, while touching a ClearWall removes it at once.
 */
using UnityEngine;

public class CrabMove : MonoBehaviour {
    public int hp;
    public float speed;
    public GameObject bullet;
    public float loopTime;

    // Use this for initialization
    void Start () {
        hp = 40;

        speed = -1.2f;

    }
	
	// Update is called once per frame
	void Update () {
		if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // The timer only advances during play, so a paused game also pauses the volley
            // countdown.
            loopTime += Time.deltaTime;
            //物件本身位置、朝向 來進行移動

            gameObject.transform.position += new Vector3(speed * Time.deltaTime, 0);

            if (loopTime > 2)
            {
                CrabShot(bullet);
                // The timer is reset to zero rather than reduced by 2, so the fraction past 2
                // seconds is dropped and volleys come slightly later than every 2 seconds.
                loopTime = 0;
            }

            if (transform.position.x < -6)
            {
                Destroy(gameObject);
            }
        }
	}

    /// <summary>
    /// All three bullets take the same rotation; only their spawn points differ. For the player
    /// straight left (angle 180), the centre bullet spawns 0.1 left of the crab and the side ones
    /// 0.4 out at 155° and 205°, about (-0.36, ±0.17).
    /// </summary>
    void CrabShot(GameObject bullets)
    {
        float r = 0.1F;

        float moveX = 0;

        float moveY = 0;

        Vector3 start = new Vector3(transform.position.x, transform.position.y, 0);//物件座標

        Vector3 end = BulletsFunction.Instance.molaPlayer.transform.position;//物件座標


        //取得個物件之間座標夾角
        float angle = GameFunction.Instance.GetAngle(start, end);

        moveX = r * Mathf.Cos(angle * Mathf.Deg2Rad);
        moveY = r * Mathf.Sin(angle * Mathf.Deg2Rad);

        Instantiate(bullet, new Vector3(moveX, moveY, 0) + transform.position, Quaternion.Euler(0, 0, angle));

        moveX = (r + 0.3f) * Mathf.Cos((angle + 25) * Mathf.Deg2Rad);
        moveY = (r + 0.3f) * Mathf.Sin((angle + 25) * Mathf.Deg2Rad);

        Instantiate(bullet, new Vector3(moveX, moveY, 0) + transform.position, Quaternion.Euler(0, 0, angle));

        moveX = (r + 0.3f) * Mathf.Cos((angle - 25) * Mathf.Deg2Rad);
        moveY = (r + 0.3f) * Mathf.Sin((angle - 25) * Mathf.Deg2Rad);

        Instantiate(bullet, new Vector3(moveX, moveY, 0) + transform.position, Quaternion.Euler(0, 0, angle));

        SourceFunction.Instance.shotBulletsSound();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        //若碰觸到子彈則扣血，扣完已死亡
        if (col.tag == "PlayerBullet")
        {
            hp -= 1;

            GameFunction.Instance.BubbleDead(col.gameObject);

            if (hp == 0)
            {
                Instantiate(GameFunction.Instance.item_heart, new Vector3(transform.position.x + Random.Range(-0.5F,0.5F), transform.position.y + Random.Range(-0.4F, 0.4F), 0), Quaternion.Euler(0, 0, 0));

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
}
