/*
 * Moves an enemy leftward at a randomly chosen pace during play and resolves its collisions on
 * every physics step it overlaps something. Player bullets count down its hits, and the last one
 * drops a star item. Touching either shark bursts it into eight blood bullets, and the off-screen
 * wall removes it quietly. Both kinds of death go through Dead for the shared effect and sound.
 */
using UnityEngine;

public class pagrus03Move : MonoBehaviour
{
    public GameObject bloodBullet;
    private float moveSpeed;
    /// <summary>
    /// Remaining hits; the star drop and death run only on the step where this reaches exactly
    /// zero.
    /// </summary>
    private int hp = 24;

    void Start()
    {
        // Chosen once per spawn between 1.2 and 2.0 units per second, so enemies in one wave
        // spread apart as they travel.
        moveSpeed = Random.Range(1.2f,2.0f);
    }

    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            //서서히 오른쪽에서 왼쪽으로 이동
            this.transform.position += new Vector3(- moveSpeed * Time.deltaTime, 0, 0);

        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        //피가 0이 되면 파괴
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
        //상어와 닿으면 파괴
        if ( col.name == "shark1" || col.name == "shark2")
        {
            // Each copy gets a whole-degree z rotation from 0 to 359, because the integer overload
            // of Random.Range excludes 360.
            Instantiate (bloodBullet,this.transform.position,Quaternion.Euler(0f,0f,Random.Range(0,360)));
            Instantiate (bloodBullet,this.transform.position,Quaternion.Euler(0f,0f,Random.Range(0,360)));
            Instantiate (bloodBullet,this.transform.position,Quaternion.Euler(0f,0f,Random.Range(0,360)));
            Instantiate (bloodBullet,this.transform.position,Quaternion.Euler(0f,0f,Random.Range(0,360)));
            Instantiate (bloodBullet,this.transform.position,Quaternion.Euler(0f,0f,Random.Range(0,360)));
            Instantiate (bloodBullet,this.transform.position,Quaternion.Euler(0f,0f,Random.Range(0,360)));
            Instantiate (bloodBullet,this.transform.position,Quaternion.Euler(0f,0f,Random.Range(0,360)));
            Instantiate (bloodBullet,this.transform.position,Quaternion.Euler(0f,0f,Random.Range(0,360)));
            SourceFunction.Instance.shotBulletsSound();
            Dead();
            
        }
        //화면밖 벽과 닿으면 파괴
        if(col.tag == "ClearWall")
        {
            // This skips Dead, so there is no effect, sound or drop.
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
