/*
 * Sends an enemy sweeping right on a diagonal toward the horizontal center line, and it fires one
 * pair of aimed white bullets once it passes x = 3. Player bullets wear down its hit count, with a
 * star drop and the shared Dead sequence when the count runs out. The off-screen wall removes it
 * without either.
 */
using UnityEngine;

public class pagrus04Move : MonoBehaviour
{
    private int hp=8;
    private bool shot = false;

    private float moveSpeedX = 6f;
    private float moveSpeedY = 1.5f;
    private float shotAngle;

    void Start()
    {
        // Replaces the field's initial 8, so the enemy takes six hits.
        hp = 6;
        // Spawned above y = 0 it drifts down at 1.5 units per second, and at or below it drifts
        // up; a spawn at y = 2 gets -1.5.
        if(this.transform.position.y > 0)
        {
            moveSpeedY *= -1;
        }
        else
        {
            moveSpeedY = 1.5f;
        }
    }

    void Update()
    {
       if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            this.transform.position +=  new Vector3(moveSpeedX * Time.deltaTime,moveSpeedY * Time.deltaTime, 0);

            // The shot flag limits this to the first frame past x = 3.
            if(this.transform.position.x > 3f && !shot)
            {
                // Each shot draws its own random offset of up to 30 degrees either side of the
                // line to the player, so the two shots usually split apart.
                shotAngle = Random.Range(-30f,30f) + GameFunction.Instance.GetAngle(this.transform.position,BulletsFunction.Instance.molaPlayer.transform.position);
                BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_white[0],shotAngle,5f,0f);
                shotAngle = Random.Range(-30f,30f) + GameFunction.Instance.GetAngle(this.transform.position,BulletsFunction.Instance.molaPlayer.transform.position);
                BulletsFunction.Instance.TargetShoot(this.transform.position, BulletsFunction.Instance.forwardBullet_white[0],shotAngle,5f,0f);
                SourceFunction.Instance.shotBulletsSound();
                shot = true;
            }
            
        }
    }
    
    void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "PlayerBullet")
        {
            hp -= 1;
            GameFunction.Instance.BubbleDead(col.gameObject);
            if(hp == 0)
            {
                Instantiate (GameFunction.Instance.item_star,new Vector3(this.transform.position.x
                + Random.Range(-0.5f, 0.5f),this.transform.position.y
                + Random.Range(-0.5f, 0.5f),0f),Quaternion.Euler(0f,0f,0f));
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
        GameFunction.Instance.DeadAnime(this.gameObject,1f);
        SourceFunction.Instance.EnemyDeadSound();
        Destroy(this.gameObject);
    }
}
