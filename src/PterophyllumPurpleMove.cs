/*
 * Controls an enemy with three paths picked from the integer part of its spawn z, which Start then
 * zeroes. Modes 0 and 1 ease left and back right on a sine curve and fire a twin shot at the turn
 * (mode 1 after a one-second pause); mode 2 walks left at 2 units per second and fires when it
 * reaches x = 1.2. Each shot pair is aimed at molaPlayer with ±5° spread, and contact with an
 * Enemy2, a ClearWall or the loss of all 25 hp destroys it.
 */
using UnityEngine;

public class PterophyllumPurpleMove : MonoBehaviour {
    public GameObject bullet;
    public GameObject DeadAnimation;

    public int hp;

    public float angle;
    public float wait;

    public bool shot;
    /// <summary>
    /// Latches the first time mode 1 reaches 180°, so the pause is started only once.
    /// </summary>
    private bool waiting;
    //三種模式
    /*
     * 0.直線雙發
     * 1.直線停頓後雙發
     * 2.走路右到左遠處雙發
     */
    public int mode;

    public Vector3 target;
    // Use this for initialization
    void Start () {
        hp = 25;

        angle = 0;
        wait = 0;

        shot = false;

        mode = (int) transform.position.z;

        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
    }
	
	// Update is called once per frame
	void Update () {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            switch (mode)
            {
                //直線雙發
                case 0:

                    // Leftward speed is sin(angle) × 2.5: it rises from 0 to 2.5 at 90°, falls to
                    // 0 at 180° (after about 2.9 s and some 4.6 units), then turns negative so the
                    // fish moves right, about 3.9 units, until it is destroyed at 315° after about
                    // 5.1 s.
                    angle += 62 * Time.deltaTime;

                    gameObject.transform.position -= new Vector3(Mathf.Sin(angle * Mathf.Deg2Rad) * 2.5F * Time.deltaTime, 0);

                    if (angle >= 180 && !shot)
                    { 
                        target = BulletsFunction.Instance.molaPlayer.transform.position;

                        BulletsFunction.Instance.TargetShoot(transform.position, bullet, GameFunction.Instance.GetAngle(transform.position, target) + 5, 1.5F);
                        BulletsFunction.Instance.TargetShoot(transform.position, bullet, GameFunction.Instance.GetAngle(transform.position, target) - 5, 1.5F);

                        shot = true;

                        // The negative x scale mirrors the sprite to face its new direction of
                        // travel.
                        gameObject.transform.localScale = new Vector3(-1, 1, 0);

                        SourceFunction.Instance.shotBulletsSound();
                    }

                    if (angle >= 315)
                    {
                        Destroy(gameObject);
                    }
                    break;
                //直線停頓後雙發
                case 1:
                    // Setting wait to 2 sends the next frames to the else branch, which counts up
                    // to 3, so the fish stands still for one second; once wait reaches 3 the
                    // movement resumes and the twin shot fires in that same frame.
                    if(wait <= 0 || wait >= 3)
                    {
                        angle += 62 * Time.deltaTime;

                        gameObject.transform.position -= new Vector3(Mathf.Sin(angle * Mathf.Deg2Rad) * 2.5F * Time.deltaTime, 0);

                        if (angle >= 180 && !waiting)
                        {
                            wait = 2;
                            waiting = true;
                        }

                        if (!shot && wait >= 3)
                        {
                            target = BulletsFunction.Instance.molaPlayer.transform.position;
                            BulletsFunction.Instance.TargetShoot(transform.position, bullet, GameFunction.Instance.GetAngle(transform.position, target) + 5, 1.5F);
                            BulletsFunction.Instance.TargetShoot(transform.position, bullet, GameFunction.Instance.GetAngle(transform.position, target) - 5, 1.5F);

                            gameObject.transform.localScale = new Vector3(-1, 1, 0);

                            SourceFunction.Instance.shotBulletsSound();

                            shot = true;
                        }
                    }
                    else
                    {
                        wait += Time.deltaTime;
                    }

                    // Checked outside the wait test, though angle does not change during the
                    // pause.
                    if (angle >= 315)
                    {
                        Destroy(gameObject);
                    }
                    break;
                //走路右到左遠處雙發
                case 2:
                    gameObject.transform.position += new Vector3(-Time.deltaTime * 2, 0);

                    // This branch neither plays the shot sound nor flips the sprite.
                    if(transform.position.x <= 1.2F && !shot)
                    {
                        target = BulletsFunction.Instance.molaPlayer.transform.position;

                        BulletsFunction.Instance.TargetShoot(transform.position, bullet, GameFunction.Instance.GetAngle(transform.position, target) + 5, 1.5F);
                        BulletsFunction.Instance.TargetShoot(transform.position, bullet, GameFunction.Instance.GetAngle(transform.position, target) - 5, 1.5F);

                        shot = true;
                    }

                    if (transform.position.x <= -6)
                    {
                        Destroy(gameObject);
                    }
                    break;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        //若碰觸到其他敵方則消失
        if (col.tag == "Enemy2")
        {
            GameFunction.Instance.DeadAnime(gameObject, 0.6F);

            Destroy(gameObject);
        }

        //若碰觸到子彈則扣血，扣完已死亡
        if (col.tag == "PlayerBullet")
        {
            hp -= 1;

            GameFunction.Instance.BubbleDead(col.gameObject);

            if (hp == 0)
            {
                Instantiate(GameFunction.Instance.item_heart, new Vector3(transform.position.x + Random.Range(-0.5F, 0.5F), transform.position.y + Random.Range(-0.5F, 0.5F), 0), Quaternion.Euler(0, 0, 0));

                GameFunction.Instance.DeadAnime(gameObject, 0.6F);

                SourceFunction.Instance.EnemyDeadSound();

                Destroy(gameObject);
            }
        }

        //若碰觸到清除牆則消失
        if (col.tag == "ClearWall")
        {
            GameFunction.Instance.DeadAnime(gameObject, 0.6F);

            Destroy(gameObject);
        }
    }
}
