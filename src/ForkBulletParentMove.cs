/*
 * Runs a projectile through three timed stages counted from each enable. Up to 2.5 s it spins and
 * eases toward (4, ±2.5), and up to 4 s it turns toward the player. After that it flies straight
 * along its facing while its tail sprays white bullets back the way it came. Time only advances
 * while the game status is isPlaying.
 */
using UnityEngine;

public class forkBulletParentMove : MonoBehaviour
{
    /// <summary>
    /// Seconds since the last enable; all three stages are chosen by comparing against it.
    /// </summary>
    float liveTime;
    float moveToPosY=2.5f;
    float shotAngle;
    public GameObject tail;
    public GameObject forkBulletWall;

    GameObject clone;
    // Start is called before the first frame update
    void Start()
    {
        // Start runs once per object, so the target height follows the boss's side of the screen
        // at that moment: y >= 0 gives 2.5, below gives -2.5.
        if (S3BossFight.Instance.transform.position.y >= 0)
        {
            moveToPosY = 2.5f;
        }
        else
        {
            moveToPosY = -2.5f;
        }
        
    }
    void OnEnable()
    {
        // Resetting here rather than in Start restarts the stage timeline every time the object is
        // enabled again.
        liveTime = 0;
    }
    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            liveTime += Time.deltaTime;
            if (liveTime <= 2.5f)
            {
                transform.Rotate(Vector3.forward * 350 * Time.deltaTime);
                // Lerp by 2.5 × deltaTime closes that share of the remaining gap each frame, about
                // 4% at 60 fps, so the motion slows as it nears the point.
                transform.position = Vector3.Lerp(transform.position, new Vector3(4, moveToPosY, 0), 2.5f * Time.deltaTime);
            }
            if (liveTime > 2.5f && liveTime <= 4f)
            {
                shotAngle = GameFunction.Instance.GetAngle(transform.position, BulletsFunction.Instance.molaPlayer.transform.position);
                // A factor of 0.09 per frame turns it gradually, the short way round 0/360, so aim
                // keeps tracking the player for the whole 1.5 s window; shotAngle keeps its last
                // value after 4 s.
                transform.rotation = Quaternion.Euler(0, 0, Mathf.LerpAngle(transform.eulerAngles.z, shotAngle, 0.09f));
            }
            if (liveTime > 4)
            {
                transform.position += transform.right.normalized * 8 * Time.deltaTime;

                // liveTime % 0.05 <= deltaTime holds on the frame that crosses each 0.05 s mark,
                // so at 60 fps a burst comes about every third frame. The x > -7 test stops bursts
                // once the tail has gone that far left.
                if (tail && (liveTime % 0.05f <= Time.deltaTime) && tail.transform.position.x > -7)
                {
                    // Seven bullets leave opposite to the aim (shotAngle + 180) with an integer
                    // spread of -30 to 29 degrees. The fourth argument's random range shrinks
                    // across the calls, from 2–6 to 1–5 to 0.5–1.
                    BulletsFunction.Instance.TargetShoot(tail.transform.position, BulletsFunction.Instance.forwardBullet_white[0], shotAngle + 180+Random.Range(-30,30), Random.Range(2f, 6f), 0);
                    BulletsFunction.Instance.TargetShoot(tail.transform.position, BulletsFunction.Instance.forwardBullet_white[0], shotAngle + 180 + Random.Range(-30, 30), Random.Range(2f, 6f), 0);
                    BulletsFunction.Instance.TargetShoot(tail.transform.position, BulletsFunction.Instance.forwardBullet_white[0], shotAngle + 180 + Random.Range(-30, 30), Random.Range(2f, 6f), 0);
                    BulletsFunction.Instance.TargetShoot(tail.transform.position, BulletsFunction.Instance.forwardBullet_white[0], shotAngle + 180 + Random.Range(-30, 30), Random.Range(1f, 5f), 0);
                    BulletsFunction.Instance.TargetShoot(tail.transform.position, BulletsFunction.Instance.forwardBullet_white[0], shotAngle + 180 + Random.Range(-30, 30), Random.Range(1f, 5f), 0);
                    BulletsFunction.Instance.TargetShoot(tail.transform.position, BulletsFunction.Instance.forwardBullet_white[0], shotAngle + 180 + Random.Range(-30, 30), Random.Range(0.5f, 1), 0);
                    BulletsFunction.Instance.TargetShoot(tail.transform.position, BulletsFunction.Instance.forwardBullet_white[0], shotAngle + 180 + Random.Range(-30, 30), Random.Range(0.5f, 1), 0);
                    SourceFunction.Instance.shotBulletsSound();
                }

            }
            
        }
        
    }
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "ClearWall")
        {
            Destroy(this.gameObject);
        }

    }
    void Dead()
    {
        GameFunction.Instance.DeadAnime(this.gameObject, 5);
        Destroy(this.gameObject);
    }
    
}
