/*
 * Moves an enemy along half of an ellipse chosen by the integer part of its spawn z: mode 1 starts
 * at (6, -4.8) and climbs while curving left, mode 2 starts at (5, 4.8) and descends while curving
 * left. Each fires one aimed bullet at speed 2.5 when it crosses y = -1 or y = 1, and is destroyed
 * above y = 5 or below y = -5; any other mode leaves it still.
 */
using UnityEngine;

public class PterophyllumOrangeMove2 : MonoBehaviour {
    public GameObject bullet;
    public GameObject DeadAnimation;

    public int hp;

    public float angle;

    public bool shot;
    //模式
    public int mode;

    public Vector3 target;
    // Use this for initialization
    void Start () {
        hp = 20;

        angle = 0;

        shot = false;
        //模式
        mode = (int) transform.position.z;
    }
	
	// Update is called once per frame
	void Update () {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            switch (mode)
            {
                //橢圓向下
                case 1:
                    // The two-argument Vector3 sets z to 0, so the mode encoded in z is gone after
                    // the first frame. The angle grows 0.4 per frame, not per second; at angle 90
                    // the fish sits at (2, 3), and y passes 5 near angle 105.
                    gameObject.transform.position = new Vector3(6 + Mathf.Cos((270 - angle) * Mathf.Deg2Rad) * 4, (3 + Mathf.Sin((270 - angle) * Mathf.Deg2Rad) * 7.8F));

                    angle += 0.4F;

                    if (transform.position.y > -1 && !shot)
                    {
                        shot = true;

                        target = BulletsFunction.Instance.molaPlayer.transform.position;

                        BulletsFunction.Instance.TargetShoot(transform.position, bullet, GameFunction.Instance.GetAngle(transform.position, target), 2.5F);

                        SourceFunction.Instance.shotBulletsSound();
                    }

                    if(transform.position.y > 5)
                    {
                        Destroy(gameObject);
                    }
                    break;
                //橢圓向上
                case 2:
                    // Mirror of mode 1 around the ellipse centred at (5, -3): at angle 90 it is at
                    // (1, -3).
                    gameObject.transform.position = new Vector3(5 + Mathf.Cos((90 + angle) * Mathf.Deg2Rad) * 4, (-3 + Mathf.Sin((90 + angle) * Mathf.Deg2Rad) * 7.8F));

                    angle += 0.4F;

                    if (transform.position.y < 1 && !shot)
                    {
                        shot = true;

                        target = BulletsFunction.Instance.molaPlayer.transform.position;

                        BulletsFunction.Instance.TargetShoot(transform.position, bullet, GameFunction.Instance.GetAngle(transform.position, target), 2.5F);

                        SourceFunction.Instance.shotBulletsSound();
                    }

                    if(transform.position.y < -5)
                    {
                        Destroy(gameObject);
                    }
                    break;
            }
        }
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
                // The heart drops within 0.5 of the fish on each axis.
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
