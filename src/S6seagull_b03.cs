/*
 * Fires timed volleys of pooled forwardMove bullets aimed at the object named targetName. Update
 * advances a life timer only while the game is playing, and Shot fires every volley that has come
 * due. Before each volley Shot steps shotAngle and may re-aim, then fans bulletAmount bullets
 * around the aim. shotToTarget picks each bullet's spawn point and rotation by ShotStartPos.
 * shotCount is only ever incremented, so the pattern plays once.
 */
using UnityEngine;

public class S6seagull_b03 : MonoBehaviour
{
    /// <summary>
    /// Chooses how each bullet's spawn point and rotation are worked out; see shotToTarget.
    /// </summary>
    public enum ShotStartPos
    {
        Point,
        Around,
        Wall,
        MachineGun
    }
    public ShotStartPos shotStartPos = ShotStartPos.Around;
    public float shotInterval = 1f;
    public int bulletAmount = 1;
    public int shotTimes;
    public float bulletMoveSpeed = 1f;
    public float shotTime;
    public GameObject bullet;
    public bool shotSound;
    [SerializeField]
    [Tooltip("目標物件名稱 Name")]
    [ContextMenuItem("MolaPlayer", "TargetMolaPlayer")]
    public string targetName;

    public float shotAngle;
    public float intervalAngle;
    public float distance;
    public float distanceAngle;
    /// <summary>
    /// angleIncrease is added to shotAngle before every volley; the other three are copied
    /// unchanged onto each bullet's forwardMove.
    /// </summary>
    public float angleIncrease, varietyStartTime, varietyEndTime = 99f, acceleration;
    private float curLifeTime;
    private int shotCount;
    private GameObject clone;
    private float targetAngle;
    private Vector3 bulletPos;
    private GameObject target = null;

    /// <summary>
    /// Context-menu helper that fills targetName from the inspector.
    /// </summary>
    void TargetMolaPlayer()
    {
        targetName = "MolaPlayer";
    }
    // Use this for initialization
    void Start()
    {
        // The lookup happens once; if no object has that name, every volley aims at 0 degrees, the
        // +x direction.
        target = GameObject.Find(targetName);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            Shot();
            // The timer advances after Shot, so a volley due at time t fires on the first frame
            // that starts with the timer at or past t.
            curLifeTime += Time.deltaTime;
        }
    }

    void Shot()
    {
        // Volley k, counting from 1, is due at shotTime + shotInterval*(k-1), and the loop fires
        // every overdue volley in the same frame. Example: shotTime 0.5, shotInterval 1 and
        // shotTimes 3 give volleys at 0.5, 1.5 and 2.5 s; a zero interval fires all of them at
        // once.
        while (shotCount < shotTimes && curLifeTime >= shotTime + shotInterval * shotCount)
        {

            shotCount++;
            shotAngle += angleIncrease;



            if (target == null)
            {
                targetAngle = 0;//沒有目標時
            }
            else if(shotStartPos != ShotStartPos.MachineGun || (shotStartPos == ShotStartPos.MachineGun && shotCount ==1))
            {
                // Reached whenever a target exists, except on MachineGun volleys after the first.
                // MachineGun keeps its first aim while shotAngle keeps stepping.
                targetAngle = GetAngle(gameObject.transform.position, target.transform.position);
            }


            ShotBullets();
        }
    }
    void ShotBullets()
    {
        if (shotSound == true)
            SourceFunction.Instance.shotBulletsSound();
        for (int i = 0; i < bulletAmount; i++)
        {

            // The fan is centred on the aim: 3 bullets with intervalAngle 10 get offsets -10, 0
            // and +10 degrees.
            shotToTarget(bullet, transform.position, targetAngle + shotAngle + intervalAngle * i - (bulletAmount - 1) * intervalAngle * 0.5f, bulletMoveSpeed);

        }
    }
    void shotToTarget(GameObject bullets, Vector3 start, float angle, float speed)
    {
        float cosX, sinY;
        forwardMove mover;
        switch (shotStartPos)
        {
            // Point: the spawn offset uses the volley centre, so all bullets of a volley start at
            // one spot and differ only in rotation.
            case ShotStartPos.Point:
                cosX = distance * Mathf.Cos((targetAngle + shotAngle + distanceAngle) * Mathf.Deg2Rad);
                sinY = distance * Mathf.Sin((targetAngle + shotAngle + distanceAngle) * Mathf.Deg2Rad);
                bulletPos = new Vector3(cosX, sinY, 0) + start;
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, angle));
                mover = clone.AddComponent<forwardMove>();
                mover.moveSpeed = speed;
                mover.varietyStartTime = varietyStartTime;
                mover.varietyEndTime = varietyEndTime;
                mover.acceleration = acceleration;
                break;
            // Around: the offset uses each bullet's own angle, so a volley spawns on an arc of
            // radius distance around the shooter.
            case ShotStartPos.Around:
                cosX = distance * Mathf.Cos((angle + distanceAngle) * Mathf.Deg2Rad);
                sinY = distance * Mathf.Sin((angle + distanceAngle) * Mathf.Deg2Rad);
                bulletPos = new Vector3(cosX, sinY, 0) + start;
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, angle));
                mover = clone.AddComponent<forwardMove>();
                mover.moveSpeed = speed;
                mover.varietyStartTime = varietyStartTime;
                mover.varietyEndTime = varietyEndTime;
                mover.acceleration = acceleration;
                break;
            case ShotStartPos.Wall:
                cosX = distance * Mathf.Cos((targetAngle + shotAngle + distanceAngle) * Mathf.Deg2Rad);
                sinY = distance * Mathf.Sin((targetAngle + shotAngle + distanceAngle) * Mathf.Deg2Rad);

                // angleDistance is the bullet's fan offset shifted to start at zero: 0, 10 and 20
                // for 3 bullets 10 degrees apart.
                float angleDistance = angle - (targetAngle + shotAngle) + (bulletAmount - 1) * intervalAngle * 0.5f;
                float distanceUnit = 0.05f;
                bulletPos = new Vector3(cosX, sinY, 0) + start;
                // Wall: all bullets face the same way, and each degree of the spread
                // becomes 0.05 units of sideways shift along local up, centred on the volley
                // direction. Example: 3 bullets 10° apart sit at -0.5, 0 and +0.5.
                clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, (shotAngle + targetAngle)));
                clone.transform.position += clone.transform.up * (distanceUnit*angleDistance- (bulletAmount - 1) * intervalAngle * distanceUnit * 0.5f);

                mover = clone.AddComponent<forwardMove>();
                mover.moveSpeed = speed;
                mover.varietyStartTime = varietyStartTime;
                mover.varietyEndTime = varietyEndTime;
                mover.acceleration = acceleration;
                break;
            // MachineGun places bullets the same way as Point; the difference is only the fixed
            // aim held in Shot.
            case ShotStartPos.MachineGun:
                cosX = distance * Mathf.Cos((targetAngle + shotAngle + distanceAngle) * Mathf.Deg2Rad);
                sinY = distance * Mathf.Sin((targetAngle + shotAngle + distanceAngle) * Mathf.Deg2Rad);
                bulletPos = new Vector3(cosX, sinY, 0) + start;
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
    /// Returns the direction from a to b in degrees, from 0 up to 360 counterclockwise from +x.
    /// Acos spans only 0 to 180, so below the x axis the angle is mirrored: a b directly below a
    /// gives 90, which becomes 270. Equal x and y return 0 before any division by a zero length.
    /// </summary>
    public float GetAngle(Vector3 a, Vector3 b)
    {
        if (a.x == b.x && a.y == b.y)
            return 0;
        b -= a;
        b.z = 0;
        float deg = Mathf.Acos(b.x / b.magnitude) * Mathf.Rad2Deg;
        if (b.y < 0f)
            deg = 360f - deg;
        return deg;
    }
}
