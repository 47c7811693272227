/*
 * Moves an enemy turtle left at 0.6 units per second and gives it a firing pattern chosen by the z
 * of its spawn point. It only shoots while x is between 0 and 6. Player bullets cost one hp each;
 * at zero it drops hearts and dies. Touching a ClearWall also kills it.
 */
using UnityEngine;

public class TurtleMove : MonoBehaviour
{
    public int hp;
    public float loopTime;
    public GameObject bullet;
    public int mode; // taken from the spawn z position

    private void Start()
    {
        loopTime = 2f;
        // z is read as the mode and then reset to 0. For example, a turtle spawned at z 1 gets the
        // two-ring pattern.
        mode = (int)gameObject.transform.position.z;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
        // Any mode other than 0 or 1 keeps the inspector hp and never shoots.
        switch (mode)
        {
            case 0:
                hp = 80;
                InvokeRepeating("shootAround0", 2f, 2f);
                break;
            case 1:
                hp = 80;
                // Starting the two rings 1 s apart on a 2 s repeat means a ring fires every
                // second, with the 30 offset on every other one.
                InvokeRepeating("shootAround1", 1f, 2f);
                InvokeRepeating("shootAround1_2", 2f, 2f);
                break;
        }
    }

    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {

            gameObject.transform.position = gameObject.transform.position + new Vector3(-0.6f * Time.deltaTime, 0f, 0f); // move

            // Leaving past x -7 destroys the turtle without Dead, so no death effect or sound
            // plays.
            if (transform.position.x < -7f)
            {
                Destroy(gameObject);  // 超出屏幕销毁
            }
        }
    }
    void shootAround0()
    {
        if (transform.position.x < 6f && transform.position.x > 0f)
        {
            BulletsFunction.Instance.ShootAround(transform.position, bullet, 5, 0f);
            SourceFunction.Instance.shotBulletsSound();
        }
    }
    void shootAround1()
    {
        if (transform.position.x < 6f && transform.position.x > 0f)
        {
            BulletsFunction.Instance.ShootAround(transform.position, bullet, 6, 0f);
            SourceFunction.Instance.shotBulletsSound();
        }
    }
    void shootAround1_2()
    {
        if (transform.position.x < 6f && transform.position.x > 0f)
        {
            BulletsFunction.Instance.ShootAround(transform.position, bullet, 6, 0f, 30f);
            SourceFunction.Instance.shotBulletsSound();
        }
    }

    void OnTriggerEnter2D(Collider2D col) // 碰撞销毁
    {
        if (col.tag == "PlayerBullet")
        {
            hp--;
            GameFunction.Instance.BubbleDead(col.gameObject); // message to player script, give back one bullet
            // The test is for exactly zero. Hearts drop only for a kill by bullets, not for
            // ClearWall.
            if (hp == 0)
            {
                for (int n = 0; n < 10; n++) // heart
                {
                    Instantiate(GameFunction.Instance.item_heart, new Vector3(transform.position.x + UnityEngine.Random.Range(-0.8f, 0.8f), transform.position.y + UnityEngine.Random.Range(-0.8f, 0.8f), 0f), Quaternion.Euler(0f, 0f, 0f));
                }
                Dead();
            }
        }
        if (col.tag == "ClearWall")
            Dead();
    }
    void Dead()
    {
        GameFunction.Instance.DeadAnime(gameObject, 2f);
        SourceFunction.Instance.EnemyDeadSound();
        Destroy(gameObject);
    }
}
