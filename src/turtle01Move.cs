/*
 * Drives a durable enemy that creeps left at 0.6 units per second and alternates two 32-bullet
 * volleys on one timer. The green volley fires at 2 s and jumps the timer to 4, so the blue volley
 * follows 2 s later and resets it to 0; while the enemy is in range a volley comes about every 2
 * s. Each player bullet takes one hit, and the last drops ten hearts.
 */
using UnityEngine;

public class turtle01Move : MonoBehaviour
{
    /// <summary>
    /// Start raises this to 240, so the enemy takes 240 hits.
    /// </summary>
    public int hp = 200;
    /// <summary>
    /// Base direction for a volley; each volley shifts it in place, and the start value for the
    /// next volley is set afterwards.
    /// </summary>
    public float angle = 45f;
    public float loopTime;

    
    void Start()
    {
        hp = 240;
    }

    
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            this.gameObject.transform.position += new Vector3(-0.6f * Time.deltaTime, 0f, 0f);

            loopTime += Time.deltaTime;
            if(loopTime < 4f && loopTime >= 2f && this.transform.position.x > -5f && this.transform.position.x < 5f)
            {
                // Cumulative adds of 0, 90, 180 and 270 give bases of 45, 135, 315 and 585 (that
                // is 225), the four diagonals. Each group fans seven shots from -10 to +10
                // degrees, with the largest fourth argument on the middle shot, plus one shot at
                // base minus 45.
                for(int i =0; i <= 3; i++)
                {
                    angle += 90 * i;
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_green[0],angle-10f,1.1f,0f);
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_green[0],angle-7f,1.3f,0f);
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_green[0],angle-4f,1.5f,0f);
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_green[0],angle,1.7f,0f);
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_green[0],angle+4f,1.5f,0f);
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_green[0],angle+7f,1.3f,0f);
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_green[0],angle+10f,1.1f,0f);
                    // Here the lone minus-45 shots point at 0, 90, 270 and 180, the axes the blue
                    // volley uses.
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_green[0],angle-45f,0.9f,0f);
                }
                SourceFunction.Instance.shotBulletsSound();
                // Jumping to 4 stops this branch from firing again and leaves exactly 2 s until
                // the blue branch.
                loopTime = 4f;
                angle = 0f;
            }
            // Requires x strictly between -1 and 5. Once the turtle has crept to -1 or less, the
            // timer climbs past 6 unchecked and neither volley fires again.
            if(loopTime >= 6f && this.transform.position.x > -1f && this.transform.position.x < 5)
            {
                // Starting from 0, the bases become 0, 90, 270 and 540 (that is 180), the four
                // axes, and the minus-45 shots land on the diagonals.
                for(int i =0; i <= 3; i++)
                {
                    angle += 90 * i;
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_blue[0],angle-10f,1.1f,0f);
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_blue[0],angle-7f,1.3f,0f);
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_blue[0],angle-4f,1.5f,0f);
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_blue[0],angle,1.7f,0f);
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_blue[0],angle+4f,1.5f,0f);
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_blue[0],angle+7f,1.3f,0f);
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_blue[0],angle+10f,1.1f,0f);
                    BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_blue[0],angle-45f,0.9f,0f);
                }
                SourceFunction.Instance.shotBulletsSound();
                loopTime = 0f;
                angle = 45f;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "PlayerBullet")
        {
            // OnTriggerEnter2D counts each bullet once as it enters, unlike the overlap-based
            // handlers of the other enemies.
            hp -= 1;
            GameFunction.Instance.BubbleDead(col.gameObject);
            if(hp == 0)
            {
                
                for(int i=0;i<10;i++)
                {
                    Instantiate 
                    (
                        GameFunction.Instance.item_heart,
                        new Vector3(
                            this.transform.position.x+Random.Range(-0.8f,0.8f),
                            this.transform.position.y+ Random.Range(-0.8f,0.8f),0f
                        ),
                        Quaternion.Euler(0f,0f,0f)
                    );
                }
                

                Dead();
            }
        }
        //화면밖 벽과 닿으면 파괴
        if(col.tag == "ClearWall")
        {
            Destroy(this.gameObject);
        }

        
    }

    //사망 연출 후 파괴 오브젝트
    void Dead()
    {
        GameFunction.Instance.DeadAnime(this.gameObject,2f);
        SourceFunction.Instance.EnemyDeadSound();
        Destroy(this.gameObject);
    }
}
