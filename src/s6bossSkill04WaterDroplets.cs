/*
 * Emits timed volleys of pooled bullets driven by moveXYSpeed2, aimed once at the object found by
 * name. Update advances a life timer while playing, and Shot fires each volley that is due,
 * stepping shotAngle. shotToTarget spawns the fan with per-axis speeds scaled by cosX and sinY.
 * OnDisable clears the timer and volley count, so a reused emitter replays its pattern and takes a
 * fresh aim each activation.
 */
using UnityEngine;

public class s6bossSkill04WaterDroplets : MonoBehaviour
{
    public float shotInterval = 1f;
    public int shotTimes;
    public int bulletAmount = 1;
    public float shotTime;
    public float bulletMoveSpeed = 1f;
    public bool shotSound;
    public GameObject bullet;
    [SerializeField]
    [Tooltip("目標物件名稱 Name")]
    [ContextMenuItem("MolaPlayer", "TargetMolaPlayer")]
    public string targetName;
    public float shotAngle;
    public float intervalAngle;
    public float distance;
    public float angleIncrease;
    public float varietyStartTime;
    public float varietyDuration = 99f;
    [Tooltip("加速度")]
    public float acceleration;
    /// <summary>
    /// Per-axis velocity multipliers: with cosX 1 and sinY 0.5, a bullet fired at 90 degrees moves
    /// up at half speed, flattening the fan.
    /// </summary>
    public float cosX = 1f, sinY = 1f;

    private float curLifeTime;
    private int shotCount;
    private GameObject clone;
    private float targetAngle;
    private Vector3 bulletPos;
    private GameObject target;
    void TargetMolaPlayer()
    {
        targetName = "MolaPlayer";
    }

    void Start()
    {
        target = GameObject.Find(targetName);
    }

    void OnDisable()
    {
        // shotAngle is not reset, so angleIncrease keeps adding up across activations.
        curLifeTime = 0;
        shotCount = 0;
    }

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
        // Volley k, counting from 1, is due at shotTime + shotInterval*(k-1); several overdue
        // volleys all fire in one frame.
        while (shotCount < shotTimes && curLifeTime >= shotTime + shotInterval * shotCount)
        {
            shotCount++;
            shotAngle += angleIncrease;


            if (target == null)
            {
                targetAngle = 0;
            }
            else if(shotCount == 1)
            {
                // Aim is taken only for the first volley; later volleys keep that direction plus
                // the stepped shotAngle.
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

            // Angles are centred on the aim: 4 bullets 10 degrees apart get -15, -5, 5 and 15.
            shotToTarget(bullet, transform.position, targetAngle + shotAngle + intervalAngle * i - (bulletAmount - 1) * intervalAngle * 0.5f, bulletMoveSpeed);

        }
    }
    void shotToTarget(GameObject bullets, Vector3 start, float angle, float speed)
    {
        // Spawn offset uses the volley centre direction, not each bullet's angle, so every bullet
        // of a volley starts from the same point; Mathf.Deg2Rad converts degrees to radians.
        float cosX = distance * Mathf.Cos((targetAngle + shotAngle) * Mathf.Deg2Rad);
        float sinY = distance * Mathf.Sin((targetAngle + shotAngle) * Mathf.Deg2Rad);

        bulletPos = new Vector3(cosX, sinY, 0) + start;
                 

        clone = objPool.GetInstance().GetObj(bullets, bulletPos, Quaternion.Euler(0, 0, angle));
        // The component is added on each spawn and set through the reference AddComponent returns:
        // a bullet pooled and reused in the same frame still carries its old moveXYSpeed2 until
        // the end of that frame.
        moveXYSpeed2 move = clone.AddComponent<moveXYSpeed2>();
        // this.cosX and this.sinY are the multiplier fields; the locals with the same names above
        // hold the spawn offset.
        move.moveSpeedX = speed * Mathf.Cos(angle * Mathf.Deg2Rad) * this.cosX;
        move.moveSpeedY = speed * Mathf.Sin(angle * Mathf.Deg2Rad) * this.sinY;

        // Zero acceleration leaves moveXYSpeed2's own acceleration settings alone. Otherwise both
        // axes get the same acceleration, starting at varietyStartTime and lasting
        // varietyDuration.
        if(acceleration != 0)
        {
            move.acceleration = true;
            move.accelerationX = acceleration;
            move.accelerationY = acceleration;
            move.startAccXTime = varietyStartTime;
            move.startAccYTime = varietyStartTime;
            move.accXDuration = varietyDuration;
            move.accYDuration = varietyDuration;
        }
        
    }
    /// <summary>
    /// Direction from a to b in degrees, 0 to 360 counterclockwise from +x. Acos covers 0 to 180,
    /// and negative y mirrors it. Equal x and y return 0.
    /// </summary>
    public float GetAngle(Vector3 a, Vector3 b)
    {
        if (a.x == b.x && a.y == b.y)
            return 0;
        b -= a;
        float deg = Mathf.Acos(b.x / b.magnitude) * Mathf.Rad2Deg;
        if (b.y < 0f)
            deg = 360f - deg;
        return deg;
    }
}
