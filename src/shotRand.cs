/*
 * Fires timed volleys of pooled bullets while the game is playing. Update advances a play-only
 * clock, and Shot fires every volley whose time has come, up to shotTimes. Before each volley,
 * Shot turns shotAngle by angleIncrease and aims at the object named targetName, found once in
 * Start. ShotBullets spawns bulletAmount bullets with a random angle and speed. shotToTarget
 * places each bullet by shotStartPos and gives it a new forwardMove carrying the speed and timing
 * settings.
 */
using UnityEngine;


public class shotRand : MonoBehaviour
{

    /// <summary>
    /// Grows only while the status is isPlaying, so pausing also pauses the volley schedule.
    /// </summary>
    private float curLifeTime;
    /// <summary>
    /// Counts volleys fired so far; it sets the next due time and limits MachineGun aiming to the
    /// first volley.
    /// </summary>
    private int shotCount = 0;


    //生子彈物件
    public float shotTime = 0f;
    /// <summary>
    /// Volley k (from 0) is due when curLifeTime &gt;= shotTime + shotInterval * k; with shotTime
    /// 1, shotInterval 0.5 and shotTimes 3, volleys fire at 1, 1.5 and 2.
    /// </summary>
    public int shotTimes = 0;
    public float shotInterval = 1;
    public int bulletAmount = 1;
    public float bulletMoveSpeed = 1;
    public bool shotSound;
    


    public GameObject bullet;
    private GameObject clone;

    [SerializeField]
    [Tooltip("目標物件名稱 Name")]
    [ContextMenuItem("MolaPlayer", "TargetMolaPlayer")]
    public string targetName;
    private void TargetMolaPlayer()
    {
        targetName = "MolaPlayer";
    }


    public enum ShotStartPos
    {
        Point,    //給定座標,radius不設定
        Around,   //設定radius,給定中心座標發射
        Wall,     //給定一條線相對於發射點的位置,radius不設定
        /// <summary>
        /// The aim is taken only on the first volley, so later volleys keep that direction even if
        /// the target moves.
        /// </summary>
        MachineGun,  //將子彈從一點射出(不會隨發射點(Player)的座標更新)
    }

    [Header("設定參數")]
    public ShotStartPos shotStartPos=ShotStartPos.Around;
    /// <summary>
    /// Grows by angleIncrease before every volley, including the first, so a pattern turns steadily
    /// over its life.
    /// </summary>
    public float shotAngle = 0f;
    /// <summary>
    /// Each bullet's angle gets a random offset in [-intervalAngle, intervalAngle]; in Wall this
    /// sets the line's width instead.
    /// </summary>
    public float intervalAngle= 0f;
    public float distance;
    public float angleIncrease = 0f;
    public float varietyStartTime;
    public float varietyEndTime = 99;
    public float acceleration = 0;

    private float targetAngle;
    private Vector3 bulletPos;
    private GameObject target;


    void Start()
    {
        // If no object has this name, target stays null and every volley aims at angle 0, along
        // +x.
        target = GameObject.Find(targetName);
    }

    // Update is called once per frame
    void Update()
    {
        //到達開始時間
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            //子彈發射時間
            Shot();
            // Added after Shot, so a volley with shotTime 0 fires on the first playing frame.
            curLifeTime += Time.deltaTime;
        }
    }


    void Shot()
    {


        // A loop rather than a single check, so one long frame still fires every volley that fell
        // due during it.
        while (shotCount < shotTimes && (curLifeTime >= shotTime + (shotInterval * shotCount)))
        {

            shotCount++;
            shotAngle += angleIncrease;
            //MachineGun狀態的子彈,只會抓一次
            if (target == null)
            {
                targetAngle = 0;
            }
            else if (shotStartPos != ShotStartPos.MachineGun ||
                       (shotStartPos == ShotStartPos.MachineGun && shotCount == 1))
            {
                targetAngle = GetAngle(gameObject.transform.position, target.transform.position);
            }
            ShotBullets();
        }
    }

    void ShotBullets()
    {
        if (shotSound == true)
        {
            SourceFunction.Instance.shotBulletsSound();
        }
        //一次子彈數量
        for (int i = 0; i < bulletAmount; i++)
        {
            shotToTarget(bullet, this.transform.position, targetAngle + shotAngle + Random.Range(-intervalAngle, intervalAngle),
                                                                     Random.Range(0.5f, 1) * bulletMoveSpeed);
        }
    }


    /// <summary>
    /// Returns the xy angle from start to next in degrees, 0 to 360, measured from +x; for next
    /// directly below start, acos gives 90 and y &lt; 0 turns it into 270. Equal x and y return 0
    /// before the division by a zero length.
    /// </summary>
    public float GetAngle(Vector3 start, Vector3 next)
    {
        if (start.x == next.x && start.y == next.y)
        {
            return 0f;
        }

        next -= start;
        // Drops z so the length, and the angle, depend on x and y only.
        next.z = 0;
        float r = Mathf.Acos(next.x / next.magnitude) * 180 / Mathf.PI;
        if (next.y >= 0)
        {
            return r;
        }
        else
        {
            return 360 - r;
        }
    }


    void shotToTarget(GameObject bullets, Vector3 start, float angle, float speed)
    {
        float x;
        float y;
        forwardMove mover;
        switch (shotStartPos)
        {
            case ShotStartPos.Point:
                // The spawn point lies at distance along the aim without the random spread, which
                // only turns the bullet's rotation.
                x = distance * Mathf.Cos((targetAngle + shotAngle) * Mathf.Deg2Rad);
                y = distance * Mathf.Sin((targetAngle + shotAngle) * Mathf.Deg2Rad);
                bulletPos = new Vector3(x, y, 0) + start;
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0f, 0f, angle));
                // AddComponent runs on every spawn, so a pooled object that is reused may still
                // carry the forwardMove of its last flight; the settings go to the one just added.
                mover = clone.AddComponent<forwardMove>();
                mover.moveSpeed=speed;
                mover.varietyStartTime = varietyStartTime;
                mover.varietyEndTime = varietyEndTime;
                mover.acceleration = acceleration;
                break;

            case ShotStartPos.Around:
                // The spread angle moves the spawn point too, so bullets start on a ring of radius
                // distance.
                x = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
                y = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
                bulletPos = new Vector3(x, y, 0) + start;
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0f, 0f, angle));
                mover = clone.AddComponent<forwardMove>();
                mover.moveSpeed = speed;
                mover.varietyStartTime = varietyStartTime;
                mover.varietyEndTime = varietyEndTime;
                mover.acceleration = acceleration;
                break;

            case ShotStartPos.Wall:
                x = distance * Mathf.Cos((targetAngle + shotAngle) * Mathf.Deg2Rad);
                y = distance * Mathf.Sin((targetAngle + shotAngle) * Mathf.Deg2Rad);
                // The random spread plus half the nominal width: with bulletAmount 3 and
                // intervalAngle 10, the offset lies in [-10, 10] and relativeAngle in [0, 20].
                float relativeAngle = angle - targetAngle - shotAngle + ((bulletAmount - 1) * intervalAngle * 0.5f);
                float gap = 0.05f;
                bulletPos = new Vector3(x, y, 0) + start;
                // Every Wall bullet faces along the aim; its spread becomes a sideways shift along
                // transform.up, across that direction.
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0f, 0f, shotAngle + targetAngle));
                // Moves sideways by gap per degree, less half the nominal width: in the example
                // above, from -0.5 to +0.5 world units.
                clone.transform.position += clone.transform.up * ((gap * relativeAngle) -
                     ((bulletAmount - 1) * intervalAngle * gap * 0.5f));
                mover = clone.AddComponent<forwardMove>();
                mover.moveSpeed = speed;
                mover.varietyStartTime = varietyStartTime;
                mover.varietyEndTime = varietyEndTime;
                mover.acceleration = acceleration;
                break;

            case ShotStartPos.MachineGun:
                x = distance * Mathf.Cos((targetAngle + shotAngle) * Mathf.Deg2Rad);
                y = distance * Mathf.Sin((targetAngle + shotAngle) * Mathf.Deg2Rad);
                bulletPos = new Vector3(x, y, 0) + start;
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0f, 0f, angle));
                mover = clone.AddComponent<forwardMove>();
                mover.moveSpeed = speed;
                mover.varietyStartTime = varietyStartTime;
                mover.varietyEndTime = varietyEndTime;
                mover.acceleration = acceleration;
                break;

            default:
                break;
        }
    }



}
