/*
 * Fires volleys of pooled bullets: the first when play time reaches shotTime, then one every
 * shotInterval, up to shotTimes. Each volley fans bulletAmount bullets intervalAngle apart around
 * the target direction, a random shotAngle and the volley's running angleIncrease. Each bullet
 * gets a forwardMove with a random speed from bulletMoveSpeed plus the shared timing and
 * acceleration settings. shotStartPos chooses where bullets appear; Laser aims only on the first
 * volley and places bullets like Point.
 */
using UnityEngine;

public class ShotBullets : MonoBehaviour
{
    /// <summary>
    /// Point places a bullet distance along its rolled central direction, Around along its own fan
    /// direction, and Wall side by side on one heading. Laser uses the default branch, which places
    /// like Point.
    /// </summary>
    public enum ShotStartPos
    {
        Point,
        Around,
        Wall,
        Laser
    }

    public float shotTime;
    public float shotInterval = 1f;
    public int shotTimes;
    public int bulletAmount = 1;
    public float varietyEndTime = 99;
    public bool shotSound;
    public ShotStartPos shotStartPos = ShotStartPos.Around;
    public GameObject bullet;
    [SerializeField, Tooltip("目標物件名稱 Name"), ContextMenuItem("MolaPlayer", "TargetMolaPlayer")]
    public string targetName;
    /// <summary>
    /// Tags shotAngle with limits -360 and 360.
    /// </summary>
    [FloatRange(-360, 360)]
    public FloatRange shotAngle;
    /// <summary>
    /// Holds the roll for the bullet being fired; shotToTarget reads it for the spawn position.
    /// </summary>
    private float shotAngle_pri;
    /// <summary>
    /// Sum of angleIncrease over all volleys fired so far.
    /// </summary>
    private float angleIncrease_pri;
    public float intervalAngle;
    public float distance;
    public float angleIncrease;
    [FloatRange(-100,100)]
    public FloatRange bulletMoveSpeed;
    public float varietyStartTime;
    public float acceleration;

    float curLifeTime;
    int shotCount;
    GameObject clone;
    float targetAngle;
    Vector3 bulletPos;
    GameObject target;

    void TargetMolaPlayer()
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
        // The while loop fires every volley that has come due in a single frame.
        while (shotCount < shotTimes && curLifeTime >= shotTime + shotInterval * shotCount)
        {
            shotCount += 1;
            
            // Added before firing, so the first volley is already turned: with angleIncrease 15
            // the volleys turn 15°, 30° and 45°.
            angleIncrease_pri += angleIncrease;

            if (target == null)
            {
                targetAngle = 0f;
            }
            else if (shotStartPos != ShotStartPos.Laser || (shotStartPos == ShotStartPos.Laser && shotCount == 1))
            {
                targetAngle = GetAngle(gameObject.transform.position, target.transform.position);
            }
            ShotBullet();
        }
    }

    void ShotBullet()
    {
        if (shotSound)
        {
            SourceFunction.Instance.shotBulletsSound();
        }
        for (int i = 0; i < bulletAmount; i++)
        {
            // shotAngle is a FloatRange, so every bullet rolls its own angle, turned by the
            // angleIncrease of every volley so far. The speed conversion also rolls separately for
            // each bullet.
            shotAngle_pri = shotAngle + angleIncrease_pri;
            // Centres the fan: 3 bullets at interval 20 give offsets of -20°, 0° and +20°.
            shotToTarget(bullet, transform.position, targetAngle + shotAngle_pri + intervalAngle * i - (bulletAmount - 1f) * intervalAngle * 0.5f, bulletMoveSpeed);
        }
    }

    void shotToTarget(GameObject bullets, Vector3 start, float angle, float speed)
    {
        float bullet_x, bullet_y, relativeAngle;
        forwardMove mover;
        switch (shotStartPos)
        {
            case ShotStartPos.Point:
                // Places the bullet along the central direction using this bullet's own shotAngle
                // roll, so with a fixed shotAngle all bullets of a volley start at one spot.
                bullet_x = distance * Mathf.Cos(((targetAngle + shotAngle_pri) * Mathf.PI) / 180);
                bullet_y = distance * Mathf.Sin(((targetAngle + shotAngle_pri) * Mathf.PI) / 180);
                bulletPos = new Vector3(bullet_x, bullet_y, 0) + start;
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, angle));
                mover = clone.AddComponent<forwardMove>();
                mover.moveSpeed = speed;
                mover.varietyStartTime = varietyStartTime;
                mover.varietyEndTime = varietyEndTime;
                mover.acceleration = acceleration;
                break;
            case ShotStartPos.Around:
                // Each Around bullet starts distance out along its own fan angle, giving an arc
                // around the shooter.
                bullet_x = distance * Mathf.Cos((angle * Mathf.PI) / 180);
                bullet_y = distance * Mathf.Sin((angle * Mathf.PI) / 180);
                bulletPos = new Vector3(bullet_x, bullet_y, 0) + start;
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, angle));
                mover = clone.AddComponent<forwardMove>();
                mover.moveSpeed = speed;
                mover.varietyStartTime = varietyStartTime;
                mover.varietyEndTime = varietyEndTime;
                mover.acceleration = acceleration;
                break;
            case ShotStartPos.Wall:
                bullet_x = distance * Mathf.Cos(((targetAngle + shotAngle_pri) * Mathf.PI) / 180);
                bullet_y = distance * Mathf.Sin(((targetAngle + shotAngle_pri) * Mathf.PI) / 180);

                // relativeAngle equals intervalAngle·i. All Wall bullets share one heading and are
                // spread sideways symmetrically by gap·intervalAngle per step.
                relativeAngle = angle - targetAngle - shotAngle_pri + (bulletAmount - 1) * intervalAngle * 0.5f;
                float gap = 0.05f;
                bulletPos = new Vector3(bullet_x, bullet_y, 0) + start;
                // Every Wall bullet takes the central heading, not its fan angle.
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, shotAngle_pri + targetAngle));
                clone.transform.position += clone.transform.up * (gap * relativeAngle - (bulletAmount - 1) * intervalAngle * gap * 0.5f);
                mover = clone.AddComponent<forwardMove>();
                mover.moveSpeed = speed;
                mover.varietyStartTime = varietyStartTime;
                mover.varietyEndTime = varietyEndTime;
                mover.acceleration = acceleration;
                break;
            // Reached by Laser.
            default:
                bullet_x = distance * Mathf.Cos(((targetAngle + shotAngle_pri) * Mathf.PI) / 180);
                bullet_y = distance * Mathf.Sin(((targetAngle + shotAngle_pri) * Mathf.PI) / 180);
                bulletPos = new Vector3(bullet_x, bullet_y, 0) + start;
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, angle));
                mover = clone.AddComponent<forwardMove>();
                mover.moveSpeed = speed;
                mover.varietyStartTime = varietyStartTime;
                mover.varietyEndTime = varietyEndTime;
                mover.acceleration = acceleration;
                break;
        }
    }

    /// <summary>
    /// Degrees from a to b, counterclockwise from +x, in 0–360. An offset of (-1,0) gives
    /// acos(-1)=180, and identical x and y give 0.
    /// </summary>
    public float GetAngle(Vector3 a, Vector3 b)
    {
        if (a.x == b.x && a.y == b.y)
        {
            return 0;
        }
        b -= a;
        b.z = 0;

        float angle = Mathf.Acos(b.x / b.magnitude) * Mathf.Rad2Deg;
        if (b.y < 0)
        {
            return 360 - angle;
        }
        else
        {
            return angle;
        }
    }
}
