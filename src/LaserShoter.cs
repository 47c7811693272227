/*
 * Fires volleys of pooled lasers: the first when play time reaches shotTime, then one every
 * shotInterval, until shotTimes volleys have gone. Each volley spreads bulletAmount lasers
 * intervalAngle apart around the direction to the target plus shotAngle, and shotAngle then grows
 * by angleIncrease. shotStartPos picks how lasers are placed, and each laser's LaserAttack
 * receives this shooter's color and timings.
 */
using UnityEngine;

//子彈ON//OFF
public class LaserShoter : MonoBehaviour {

    /// <summary>
    /// Point spawns all lasers at one spot, Around spawns each along its own direction, and Wall
    /// spawns parallel lasers side by side.
    /// </summary>
    public enum ShotStartPos
    {
        Point,
        Around,
        Wall,
    }

    public ShotStartPos shotStartPos = ShotStartPos.Around;
    public float shotTime;
    public float shotInterval = 4f;
    public int shotTimes;
    public int bulletAmount = 1;
    public bool shotSound;
    public bool isChild;
    public Vector4 laserColor = new Vector4(1f, 1f, 1f, 1f);
    public float readyTime = 1.5f;
    public float endTime = 2.5f;

    /// <summary>
    /// The context menu entry fills in MolaPlayer through TargetMolaPlayer.
    /// </summary>
    [SerializeField, Tooltip("目標物件名稱 Name"), ContextMenuItem("MolaPlayer", "TargetMolaPlayer")]
    public string targetName;
    public GameObject bullet;
    public float shotAngle;
    public float intervalAngle;
    public float distance;
    public float angleIncrease;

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
    void Start () {
        // Found once; if missing, every volley aims at 0°.
        target = GameObject.Find(targetName);
    }
	
	// Update is called once per frame
	void Update () {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            Shot();
            curLifeTime += Time.deltaTime;
        }
    }

    void Shot()
    {
        // The while loop lets one frame fire every volley that has come due; with shotTime 1 and
        // shotInterval 4, volleys fall at 1, 5 and 9 s. Shot runs before the timer is advanced, so
        // a shotTime of 0 fires on the first playing frame.
        while (shotCount < shotTimes && curLifeTime >= shotTime + shotInterval * shotCount)
        {
            shotCount++;

            if (target == null)
            {
                targetAngle = 0f;
            }
            else
            {
                targetAngle = GetAngle(gameObject.transform.position, target.transform.position);
            }
            ShotBullets(); 

            // Applied after firing, so the first volley uses the unchanged shotAngle.
            shotAngle += angleIncrease;
        }
    }

    void ShotBullets()
    {
        for (int i = 0; i < bulletAmount; i++)
        {
            // Centres the fan: 3 lasers, interval 10, target 90° and shotAngle 0 give 80°, 90° and
            // 100°. shotToTarget must run first because it sets the clone read below.
            shotToTarget(bullet, transform.position, targetAngle + shotAngle + intervalAngle * i - (bulletAmount - 1) * intervalAngle * 0.5f);
            // Only the first laser in a shot plays the sound; a pooled laser is told each time.
            clone.GetComponent<LaserAttack>().shotSound = i == 0 && shotSound;
        }        
    }

    void shotToTarget(GameObject bullets, Vector3 start, float angle)
    {
        float bullet_x, bullet_y, relativeAngle;
        switch (shotStartPos)
        {
            case ShotStartPos.Point:
                // All Point lasers start distance along targetAngle + shotAngle and differ only in
                // rotation.
                bullet_x = distance * Mathf.Cos(((targetAngle + shotAngle) * Mathf.PI) / 180);
                bullet_y = distance * Mathf.Sin(((targetAngle + shotAngle) * Mathf.PI) / 180);
                bulletPos = new Vector3(bullet_x, bullet_y, 0) + start;
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, angle));

                clone.GetComponent<LaserAttack>().color = laserColor;
                clone.GetComponent<LaserAttack>().readyTime = readyTime;
                clone.GetComponent<LaserAttack>().endTime = endTime;
                break;
            case ShotStartPos.Around:
                // Each Around laser starts distance out along its own angle, so the volley forms a
                // ring segment.
                bullet_x = distance * Mathf.Cos((angle * Mathf.PI) / 180);
                bullet_y = distance * Mathf.Sin((angle * Mathf.PI) / 180);
                bulletPos = new Vector3(bullet_x, bullet_y, 0) + start;
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, angle));

                clone.GetComponent<LaserAttack>().color = laserColor;
                clone.GetComponent<LaserAttack>().readyTime = readyTime;
                clone.GetComponent<LaserAttack>().endTime = endTime;
                break;
            case ShotStartPos.Wall:
                bullet_x = distance * Mathf.Cos(((targetAngle + shotAngle) * Mathf.PI) / 180);
                bullet_y = distance * Mathf.Sin(((targetAngle + shotAngle) * Mathf.PI) / 180);

                // relativeAngle works out to intervalAngle·i. The sideways offset below is
                // therefore centred. With 3 lasers, interval 10 and gap 0.05 the offsets are -0.5, 0
                // and +0.5 along the laser's up axis.
                relativeAngle = angle - targetAngle - shotAngle + (bulletAmount - 1) * intervalAngle * 0.5f;
                float gap = 0.05f;
                bulletPos = new Vector3(bullet_x, bullet_y, 0) + start;
                // Wall lasers all take the volley's central heading instead of their fan angle.
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, shotAngle + targetAngle));
                clone.transform.position += clone.transform.up * (gap * relativeAngle - (bulletAmount - 1) * intervalAngle * gap * 0.5f);

                clone.GetComponent<LaserAttack>().color = laserColor;
                clone.GetComponent<LaserAttack>().readyTime = readyTime;
                clone.GetComponent<LaserAttack>().endTime = endTime;
                break;    
        }

        // isChild parents each laser to this shooter, so the laser follows the shooter's later
        // movement.
        if (isChild)
        {
            clone.transform.SetParent(gameObject.transform);
        }        
    }

    /// <summary>
    /// Degrees from a to b, counterclockwise from +x, in 0–360; identical x and y give 0.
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
