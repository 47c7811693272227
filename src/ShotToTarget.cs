/*
 * Fires aimed volleys of the bullet prefab at the object named targetName. Update advances a
 * play-time clock, and Shot fires each due volley after turning shotAngle and refreshing the aim.
 * shotToTarget then pulls each bullet from the pool, places it by the shotStartPos layout, and
 * adds a forwardMove with the speed, variety times and acceleration. OnDisable resets the clock,
 * count and angle.
 */
using UnityEngine;

public class ShotToTarget : MonoBehaviour {
  /// <summary>
  /// Point and MachineGun spawn all bullets at one point, Around places them along an arc, and Wall
  /// makes a parallel row facing one way; MachineGun also keeps its first aim.
  /// </summary>
  public enum ShotStartPos { Point, Around, Wall, MachineGun }
  public ShotStartPos shotStartPos = ShotStartPos.Around;
  public float shotTime;
  public int shotTimes;
  public float shotInterval = 1;
  public bool shotSound;
  public GameObject bullet;
  [Tooltip("目標物件名稱 Name")]
  [SerializeField]
  [ContextMenuItem("MolaPlayer", "TargetMolaPlayer")]
  public string targetName;
  public float shotAngle;
  public int bulletAmount = 1;
  public float intervalAngle;
  public float distance;
  public float angleIncrease;
  public float bulletMoveSpeed = 1;
  public float varietyStartTime;
  public float varietyEndTime = 99;
  public float acceleration;
  private float curLifeTime;
  private int shotCount;
  private GameObject clone;
  private float targetAngle;
  private Vector3 bulletPos;
  private GameObject target;
  void TargetMolaPlayer() {
    targetName = "MolaPlayer";
  }
  // Use this for initialization
  void Start() {
    // The target is looked up only here; if nothing has that name, every volley aims at angle 0,
    // along +x.
    target = GameObject.Find(targetName);
  }
  void OnDisable()
  {
    curLifeTime = 0;
    // Each volley turned shotAngle by angleIncrease; a later run starts from the authored angle.
    shotAngle -= angleIncrease * shotCount;
    shotCount = 0;
  }
  // Update is called once per frame
  void Update() {
    if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
    {
      Shot();
      curLifeTime += Time.deltaTime;
    }
  }
  void Shot() {
    // Volley k (counting from 0) is due at shotTime + shotInterval * k: shotTime 1, interval 0.5
    // and shotTimes 3 fire at 1, 1.5 and 2 seconds.
    while (shotCount < shotTimes && curLifeTime >= shotTime + shotInterval * shotCount)
    {
      shotCount++;
      shotAngle += angleIncrease;
      if (target == null)
      {        
        targetAngle = 0;
      }
      else
      {
        // MachineGun aims only on volley one, so later volleys go where the target was at that
        // moment.
        if (shotStartPos != ShotStartPos.MachineGun || (shotStartPos == ShotStartPos.MachineGun && shotCount == 1))
        {
          targetAngle = GetAngle(gameObject.transform.position, target.transform.position);
        }
      }
      ShotBullets();
    }
  }
  void ShotBullets() {
    if (shotSound) { SourceFunction.Instance.shotBulletsSound(); }
    for (int i = 0; i < bulletAmount; i++)
    {
      // The fan is centred on the aim: bullet i is turned by intervalAngle * (i - (bulletAmount -
      // 1) / 2), so 3 bullets at 10 degrees go to -10, 0 and +10.
      shotToTarget(bullet, transform.position, targetAngle + shotAngle + intervalAngle * i - (bulletAmount - 1) * intervalAngle * 0.5f, bulletMoveSpeed);
    }
  }
  public float GetAngle(Vector3 a, Vector3 b) //結果是(0~360)
  {
    // Equal x and y would leave a zero-length vector to divide by, so 0 is returned instead; z is
    // ignored throughout.
    if (a.x == b.x && a.y == b.y)
    {
      return 0; //兩點重和時的徵兆
    }
    b -= a;
    b.z = 0;
    var deg = Mathf.Acos(b.x / b.magnitude) * 180 / Mathf.PI;
    // Acos gives 0 to 180 degrees; below the start point the angle is mirrored, so a target
    // straight down gives 360 - 90 = 270.
    return b.y < 0 ? 360 - deg : deg;
  }
  void shotToTarget(GameObject bullets, Vector3 start, float angle, float speed) {
    float spreadX, spreadY;
    forwardMove mover;
    switch (shotStartPos)
    {
      case ShotStartPos.Point:
        // The offset follows the centre aim, so all bullets start together and only their
        // rotations differ.
        spreadX = distance * Mathf.Cos((targetAngle + shotAngle) * Mathf.Deg2Rad);
        spreadY = distance * Mathf.Sin((targetAngle + shotAngle) * Mathf.Deg2Rad);
        bulletPos = new Vector3(spreadX, spreadY, 0) + start;
        clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, angle));
        mover = clone.AddComponent<forwardMove>();
        mover.moveSpeed = speed;
        mover.varietyStartTime = varietyStartTime;
        mover.varietyEndTime = varietyEndTime;
        mover.acceleration = acceleration;
        break;
      case ShotStartPos.Around:
        // The offset is taken along each bullet's own angle, forming an arc of radius distance
        // around start.
        spreadX = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
        spreadY = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
        bulletPos = new Vector3(spreadX, spreadY, 0) + start;
        clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, angle));
        mover = clone.AddComponent<forwardMove>();
        mover.moveSpeed = speed;
        mover.varietyStartTime = varietyStartTime;
        mover.varietyEndTime = varietyEndTime;
        mover.acceleration = acceleration;
        break;
      case ShotStartPos.Wall:
        spreadX = distance * Mathf.Cos((targetAngle + shotAngle) * Mathf.Deg2Rad);
        spreadY = distance * Mathf.Sin((targetAngle + shotAngle) * Mathf.Deg2Rad);
        // relativeAngle is this bullet's offset from the first one, in degrees.
        var relativeAngle = angle - targetAngle - shotAngle + (bulletAmount - 1) * intervalAngle * 0.5f;
        var gap = 0.05f;
        bulletPos = new Vector3(spreadX, spreadY, 0) + start;
        // All bullets face the centre aim; the next step pushes each along its up axis by gap *
        // intervalAngle * (i - (bulletAmount - 1) / 2), so 3 bullets at 10 degrees move -0.5, 0
        // and +0.5 units, forming a straight row.
        clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, shotAngle + targetAngle));
        clone.transform.position += clone.transform.up * (gap * relativeAngle - (bulletAmount - 1) * intervalAngle * gap * 0.5f);
        mover = clone.AddComponent<forwardMove>();
        mover.moveSpeed = speed;
        mover.varietyStartTime = varietyStartTime;
        mover.varietyEndTime = varietyEndTime;
        mover.acceleration = acceleration;
        break;
      case ShotStartPos.MachineGun:
        spreadX = distance * Mathf.Cos((targetAngle + shotAngle) * Mathf.Deg2Rad);
        spreadY = distance * Mathf.Sin((targetAngle + shotAngle) * Mathf.Deg2Rad);
        bulletPos = new Vector3(spreadX, spreadY, 0) + start;
        clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, angle));
        mover = clone.AddComponent<forwardMove>();
        mover.moveSpeed = speed;
        mover.varietyStartTime = varietyStartTime;
        mover.varietyEndTime = varietyEndTime;
        mover.acceleration = acceleration;
        break;
    }

  }
}
