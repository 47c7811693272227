/*
 * Emits bursts on the same schedule as shotHeart: after shotTime seconds of play, then every
 * shotInterval, shotTimes in all, each re-aimed at the object named targetName or at 0° if there
 * is none. Each burst places bulletAmount bullets at one point, distance ahead along the aim plus
 * shotAngle, and gives each two forwardMove components: one with the shared vertical settings and
 * one set to ShotDirection.up with its own sideways speed. The sideways speeds are spaced evenly
 * around zero, so the bullets of a burst differ only in that second speed.
 */
using UnityEngine;

public class shotWallBullets : MonoBehaviour
{
    public float shotInterval = 1;
    public float shotTime = 0;
    public int shotTimes = 1;

    //垂直
    public int bulletAmount = 1;
    public float bulletMoveSpeed_V = 1;
    public float varietyStartTime_V = 0;
    public float varietyEndTime_V = 99;
    public float acceleration_V = 0;
    //水平
    public float bulletMoveSpeed_H = 1;
    public float varietyStartTime_H = 0;
    public float varietyEndTime_H = 99;
    public float acceleration_H = 0;

    public bool shotSound = false;

    public GameObject bullet;

    [SerializeField]
    [Tooltip("目標物件名稱 Name")]
    [ContextMenuItem("MolaPlayer", "TargetMolaPlayer")]
    public string targetName;

    public float shotAngle = 0;
    public float distance = 0;
    
    private float curLifeTime = 0;

    private int shotCount = 0;
    private GameObject clone;
    private float targetAngle;
    private Vector3 bulletPos;
    private GameObject target;

    forwardMove forwardMove;
    forwardMove horMove;

    private void TargetMolaPlayer()
    {
        targetName = "MolaPlayer";
    }

    // Use this for initialization
    void Start()
    {
        target = GameObject.Find(targetName);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            Shot();

            curLifeTime += Time.deltaTime;
        }

    }
    void Shot()
    {
        while (shotCount < shotTimes && curLifeTime >= (shotTime + shotInterval * shotCount))
        {
            shotCount += 1;
            if (target == null)
            {
                targetAngle = 0;
            }
            else
            {
                targetAngle = GetAngle(gameObject.transform.position, target.transform.position);
            }

            ShotBullets();
        }
    }
    void ShotBullets()
    {
        if (shotSound)
        {
            SourceFunction.Instance.shotBulletsSound();
        }

        // Odd counts fire one bullet with no sideways speed and pairs at ±1, ±2 … times
        // bulletMoveSpeed_H; 5 bullets give 0, ±H and ±2H. Zero or a negative count reaches
        // neither loop body and fires nothing, though the sound still plays.
        if (bulletAmount % 2 == 1)
        {
            shotToTarget(bullet, transform.position, targetAngle + shotAngle, bulletMoveSpeed_V, 0);

            for (int i = 1; i <= bulletAmount / 2; i++)
            {
                shotToTarget(bullet, transform.position, targetAngle + shotAngle, bulletMoveSpeed_V, bulletMoveSpeed_H *  i);
                shotToTarget(bullet, transform.position, targetAngle + shotAngle, bulletMoveSpeed_V, bulletMoveSpeed_H * -i);
            }
        }
        else if (bulletAmount % 2 == 0)
        {
            // With an even count there is no centre bullet, and the pairs use odd half-multiples.
            // For example, 4 bullets use ±0.5 and ±1.5, which keeps the gaps equal to the odd case.
            for (int i = 1; i < bulletAmount; i = i + 2)
            {
                shotToTarget(bullet, transform.position, targetAngle + shotAngle, bulletMoveSpeed_V, bulletMoveSpeed_H * i * 0.5f);
                shotToTarget(bullet, transform.position, targetAngle + shotAngle, bulletMoveSpeed_V, bulletMoveSpeed_H * -i * 0.5f);
            }
        }  
    }
    void shotToTarget(GameObject bullets, Vector3 start, float angle, float speed_V, float speed_H)
    {
        // The offset uses targetAngle + shotAngle directly, the same value every caller passes as
        // angle: distance 1 at 90° spawns the bullet one unit above the emitter.
        float x = distance * Mathf.Cos((targetAngle + shotAngle) * Mathf.Deg2Rad);
        float y = distance * Mathf.Sin((targetAngle + shotAngle) * Mathf.Deg2Rad);
        bulletPos = new Vector3(x, y, 0) + start;

        clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, angle));

        //垂直
        forwardMove verMove = clone.AddComponent<forwardMove>();
        verMove.moveSpeed = speed_V;
        verMove.varietyStartTime = varietyStartTime_V;
        verMove.varietyEndTime = varietyEndTime_V;
        verMove.acceleration = acceleration_V;

        forwardMove = this.GetComponent<forwardMove>();

        //水平
        horMove = clone.AddComponent<forwardMove>();
        horMove.moveSpeed = speed_H;
        horMove.shotDir = forwardMove.ShotDirection.up;
        horMove.varietyStartTime = varietyStartTime_H;
        horMove.varietyEndTime = varietyEndTime_H;
        horMove.acceleration = acceleration_H;
    }
    //取得個物件之間座標夾角
    public float GetAngle(Vector3 a, Vector3 b)
    {
        // Same calculation as shotHeart.GetAngle: degrees in [0, 360) from +x, z ignored, 0 for
        // coincident points.
        if (a.x == b.x && a.y == b.y)//重疊傳回角度0度
        {
            return 0;
        }

        b -= a;//向量相減
        b.z = 0;

        float angle = Mathf.Acos(b.x / b.magnitude) * Mathf.Rad2Deg;//物件角度

        if (b.y < 0)//處理角度
        {
            return 360 - angle;
        }
        else
        {
            return angle;
        }
    }
}
