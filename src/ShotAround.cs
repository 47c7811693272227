/*
 * Fires rings of green pooled bullets on a schedule. Update advances a play-time clock, and Shot
 * fires every volley that clock has passed. Each volley is bulletCount_perShot rings built by
 * ShootAround, and each bullet gets a forwardMove.
 */
using UnityEngine;

public class ShotAround : MonoBehaviour {
  public float shotInterval = 1;
  public float shotTime;
  public int shotTimes;
  public float bulletMoveSpeed = 1;
  public int bulletAmount = 4;
  public int bulletCount_perShot=1;
  public int startAngle_perShot;
  public float offsetAngle_perShot;
  public float acceleration_perShot;
  private float curLifeTime;
  private int shotCount;
  private GameObject clone;
  // Use this for initialization
  void Start() {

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
    // Volley k (counting from 0) is due at shotTime + shotInterval * k. With shotTime 2, interval
    // 1 and shotTimes 3, volleys fire at 2, 3 and 4 seconds, and any overdue volleys all fire in
    // one frame.
    while (shotCount < shotTimes && curLifeTime >= shotTime + shotInterval * shotCount)
    {
      shotCount++;
      SourceFunction.Instance.shotBulletsSound();
      for (int i = 0; i < bulletCount_perShot; i++)
      {
        // Ring i is turned by offsetAngle_perShot * i and gets acceleration_perShot * i, so the
        // first ring has neither.
        ShootAround(transform.position, BulletsFunction.Instance.cycleBullet_green, bulletAmount,1, startAngle_perShot + offsetAngle_perShot * i,0.4f, acceleration_perShot * i);
      }

    }
  }
  public void ShootAround(Vector3 Start, GameObject bullet, int amount, float speed, float offsetAngle, float distance, float acceleration)
  {
    // With amount 4 the step is 90 degrees: bullets sit 0.4 units out at offset, offset+90, +180
    // and +270, each facing outward.
    float spaceAngle = 360f / amount;
    for (int i = 0; i < amount; i++)
    {
      float porductX = distance * Mathf.Cos((offsetAngle + spaceAngle * i) * Mathf.Deg2Rad);
      float porductY = distance * Mathf.Sin((offsetAngle + spaceAngle * i) * Mathf.Deg2Rad);
      // The speed argument only becomes this z offset; the bullet's speed comes from
      // bulletMoveSpeed.
      Vector3 bulletPos = new Vector3(porductX, porductY, speed) + Start;
      clone = objPool.GetInstance().GetObj(bullet, bulletPos, Quaternion.Euler(0, 0, offsetAngle + spaceAngle * i));
      forwardMove mover = clone.AddComponent<forwardMove>();
      mover.moveSpeed = bulletMoveSpeed;
      mover.varietyEndTime = 99;
      mover.acceleration = acceleration;
    }
  }
}
