/*
 * Emits bursts of 45 bullets spaced 8° apart around a full circle, rotated so the first points at
 * the object named targetName, or along +x if none is found. Bursts start after shotTime seconds
 * of play and repeat every shotInterval up to shotTimes; each bullet is drawn from objPool and
 * given a forwardMove with its own speed and a BounceMove_Wall. The per-bullet speed factors keep
 * the ring from spreading evenly.
 */
using UnityEngine;

public class shotHeart : MonoBehaviour
{
    public float speed = 1;
    public float shotInterval = 1;
    public float shotTime = 0;
    public int shotTimes = 1;

    public float bulletMoveSpeed = 1;
    public float varietyStartTime = 0;
    public float varietyEndTime = 99;
    public float acceleration = 0;

    public bool shotSound = false;

    public GameObject bullet;

    [SerializeField]
    [Tooltip("目標物件名稱 Name")]
    [ContextMenuItem("MolaPlayer", "TargetMolaPlayer")]
    public string targetName;

    public float shotAngle = 0;

    private float curLifeTime = 0;

    private int shotCount = 0;
    private GameObject clone;
    private float targetAngle;
    private Vector3 bulletPos;
    private GameObject target;
    private void TargetMolaPlayer()
    {
        targetName = "MolaPlayer";
    }

	// Use this for initialization
	void Start () {
        // If nothing has this name, or the object is destroyed later, target compares equal to
        // null and bursts aim at 0°.
        target = GameObject.Find(targetName);
    }
	
	// Update is called once per frame
	void Update () {
		if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // Shot runs before the clock advances, so with shotTime 0 the first burst fires on the
            // first playing frame.
            Shot();
            curLifeTime += Time.deltaTime;
        }

	}
    void Shot()
    {
        // A while rather than an if fires every burst that has come due, so a long frame cannot
        // skip one; with shotInterval 0, all shotTimes bursts fire in the same frame. For shotTime
        // 0.5, interval 1 and three bursts, they fire at 0.5, 1.5 and 2.5 seconds.
        while (shotCount < shotTimes && curLifeTime >= (shotTime + shotInterval * shotCount))
        {
            shotCount += 1;
            if (target == null)
            {
                targetAngle = 0;
            }
            else
            {
                // The aim is recomputed for every burst, so later bursts follow the target's
                // movement.
                targetAngle = GetAngle(gameObject.transform.position, target.transform.position);
            }
            
            if (shotSound)
            {
                SourceFunction.Instance.shotBulletsSound();
            }

            // 45 directions × 8° covers the whole 360°.
            float spAngle = 360 / 45;
            
            // Bullet k and bullet 45−k use the same factor, so the speeds mirror across the aim
            // line: 1.0 straight at the target, a dip to 0.65 near ±40°, a peak of 1.09 near
            // ±120°, and the slowest, 0.5, at 4° either side of straight away.
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 0, bulletMoveSpeed);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 1, bulletMoveSpeed * 0.9f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 2, bulletMoveSpeed * 0.8f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 3, bulletMoveSpeed * 0.72f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 4, bulletMoveSpeed * 0.68f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 5, bulletMoveSpeed * 0.65f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 6, bulletMoveSpeed * 0.67f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 7, bulletMoveSpeed * 0.69f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 8, bulletMoveSpeed * 0.72f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 9, bulletMoveSpeed * 0.76f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 10, bulletMoveSpeed * 0.81f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 11, bulletMoveSpeed * 0.9f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 12, bulletMoveSpeed * 0.98f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 13, bulletMoveSpeed * 1f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 14, bulletMoveSpeed * 1.06f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 15, bulletMoveSpeed * 1.09f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 16, bulletMoveSpeed * 1.07f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 17, bulletMoveSpeed * 1.04f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 18, bulletMoveSpeed);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 19, bulletMoveSpeed * 0.92f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 20, bulletMoveSpeed * 0.79f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 21, bulletMoveSpeed * 0.65f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 22, bulletMoveSpeed * 0.5f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 23, bulletMoveSpeed * 0.5f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 24, bulletMoveSpeed * 0.65f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 25, bulletMoveSpeed * 0.79f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 26, bulletMoveSpeed * 0.92f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 27, bulletMoveSpeed);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 28, bulletMoveSpeed * 1.04f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 29, bulletMoveSpeed * 1.07f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 30, bulletMoveSpeed * 1.09f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 31, bulletMoveSpeed * 1.06f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 32, bulletMoveSpeed * 1f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 33, bulletMoveSpeed * 0.98f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 34, bulletMoveSpeed * 0.9f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 35, bulletMoveSpeed * 0.81f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 36, bulletMoveSpeed * 0.76f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 37, bulletMoveSpeed * 0.72f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 38, bulletMoveSpeed * 0.69f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 39, bulletMoveSpeed * 0.67f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 40, bulletMoveSpeed * 0.65f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 41, bulletMoveSpeed * 0.68f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 42, bulletMoveSpeed * 0.72f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 43, bulletMoveSpeed * 0.8f);
            TargetShoot(transform.position, bullet, targetAngle + shotAngle + spAngle * 44, bulletMoveSpeed * 0.9f);
        }
    }
    /// <summary>
    /// Each call takes a pooled object rotated to the given angle and adds fresh forwardMove and
    /// BounceMove_Wall components to it; clone holds only the latest bullet.
    /// </summary>
    void TargetShoot(Vector3 pos, GameObject bullets, float angle, float speed)
    {
        clone = objPool.GetInstance().GetObj(bullets, pos, Quaternion.Euler(0, 0, angle));
        forwardMove mover = clone.AddComponent<forwardMove>();
        mover.moveSpeed = speed;
        mover.normalized = false;

        clone.AddComponent<BounceMove_Wall>().countMax = 2;
    }
    //取得個物件之間座標夾角
    public float GetAngle(Vector3 a, Vector3 b)
    {
        // Returns the direction from a to b in degrees within [0, 360), measured from +x and
        // ignoring z; coincident x and y return 0, which also keeps the division below from using
        // a zero magnitude.
        if (a.x == b.x && a.y == b.y)//重疊傳回角度0度
        {
            return 0;
        }

        b -= a;//向量相減
        b.z = 0;

        float angle = Mathf.Acos(b.x / b.magnitude) * Mathf.Rad2Deg;//物件角度

        // Acos only gives 0 to 180, so a negative y maps to 360 − angle: b − a = (0, −1) gives 90,
        // then 270.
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
