/*
 * Spawns bullet patterns for a 2D shooter through a single scene-wide Instance that is set in
 * Awake. Each pattern turns a degree angle into a spawn point a fixed distance from the origin
 * along that angle, and rotates the bullet about z to face outward. GetAngle supplies the aim
 * angle for the shotToTarget variants. The GameObject overloads either Instantiate new copies or
 * take them from objPool, and the string overloads fetch from objPool by key. The speed argument
 * is only added to the spawn point's z and is not applied as motion here.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletsFunction : MonoBehaviour
{
    public static BulletsFunction Instance;
    public GameObject cycleBullet_white;
    public GameObject cycleBullet_red;
    public GameObject cycleBullet_green;
    public GameObject cycleBullet_blue;
    public GameObject cycleBullet_yellow;
    public GameObject cycleBullet_black;
    /// <summary>
    /// Seven-slot defaults; arrays assigned in the Unity inspector replace these.
    /// </summary>
    public GameObject[] forwardBullet_red = new GameObject[7];
    public GameObject[] forwardBullet_yellow = new GameObject[7];
    public GameObject[] forwardBullet_green = new GameObject[7];
    public GameObject[] forwardBullet_blue = new GameObject[7];
    public GameObject[] forwardBullet_white = new GameObject[7];
    public GameObject[] dontMoveBullet_white = new GameObject[7];
    public GameObject molaPlayer;
    /// <summary>
    /// Prefab-to-name lookup filled by CreateDictionary. Dictionary.Add throws if the same prefab
    /// is added twice, so that method must run at most once and with distinct prefabs.
    /// </summary>
    public Dictionary<GameObject, string> BulletName = new Dictionary<GameObject, string>();
    GameObject cloneBullet;
    /// <summary>
    /// Registers only the white, red and green ring prefabs, each under its GameObject name.
    /// </summary>
    void CreateDictionary()
    {
        BulletName.Add(cycleBullet_white, cycleBullet_white.name);
        BulletName.Add(cycleBullet_red, cycleBullet_red.name);
        BulletName.Add(cycleBullet_green, cycleBullet_green.name);
    }
    // Use this for initialization
    private void Awake()
    {
        // Set in Awake so other scripts can call through BulletsFunction.Instance from their Start
        // or later.
        Instance = this;
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    //一個物件瞄準物件
    public float GetAngle(Vector3 a, Vector3 b)
    {
        // Coincident points would make b.magnitude zero and the Acos argument NaN, so they return
        // 0 instead.
        if ((a.x == b.x && a.y == b.y))
        {
            return 0;
        }
        b = b - a;
        b.z = 0;
        var angle = Mathf.Acos(b.x / b.magnitude) * Mathf.Rad2Deg;
        // Acos only yields 0 to 180 degrees, so a target below the origin is mirrored: b=(0,-1)
        // gives Acos(0)=90 and returns 270.
        if (b.y >= 0)
        {
            return angle;
        }
        else
        {
            return 360 - angle;
        }
    }
    //一個物件射擊另一物件
    public void TargetShoot(Vector3 Start, GameObject bullets, float angle, float speed)
    {
        float shotDistance = 0.5f;
        var shotx = shotDistance * Mathf.Cos(angle * Mathf.Deg2Rad);
        var shoty = shotDistance * Mathf.Sin(angle * Mathf.Deg2Rad);
        // The spawn point is 0.5 units from Start along angle; at 90 degrees it is Start plus (0,
        // 0.5, speed).
        Vector3 bulletsTarget = new Vector3(shotx, shoty, speed) + Start;
        Instantiate(bullets, bulletsTarget, Quaternion.Euler(0, 0, angle));
    }
    public void TargetShoot(Vector3 Start, GameObject bullets, float angle, float speed, float distance)
    {
        var shotx = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
        var shoty = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
        Vector3 bulletsTarget = new Vector3(shotx, shoty, speed) + Start;
        Instantiate(bullets, bulletsTarget, Quaternion.Euler(0, 0, angle));
    }
    //環射
    public void ShootAround(Vector3 Start, GameObject bullets, int amount, float speed)
    {
        float shotDistance = 0.5f;
        // Bullets are evenly spaced: amount 4 gives 0, 90, 180 and 270 degrees, and amount 0 runs
        // no iterations.
        float intervalAngle = 360f / amount;
        for (int i = 0; i < amount; i++)
        {
            var shotx = shotDistance * Mathf.Cos(intervalAngle * i * Mathf.Deg2Rad);
            var shoty = shotDistance * Mathf.Sin(intervalAngle * i * Mathf.Deg2Rad);
            Vector3 bulletsTarget = new Vector3(shotx, shoty, speed) + Start;
            Instantiate(bullets, bulletsTarget, Quaternion.Euler(0, 0, intervalAngle * i));
        }
    }
    /// <summary>
    /// Same ring rotated by displacementAngle: amount 4 with 45 gives 45, 135, 225 and 315 degrees.
    /// </summary>
    public void ShootAround(Vector3 Start, GameObject bullets, int amount, float speed, float displacementAngle)
    {
        float shotDistance = 0.5f;
        float intervalAngle = 360f / amount;
        for (int i = 0; i < amount; i++)
        {
            var shotx = shotDistance * Mathf.Cos((displacementAngle + intervalAngle * i) * Mathf.Deg2Rad);
            var shoty = shotDistance * Mathf.Sin((displacementAngle + intervalAngle * i) * Mathf.Deg2Rad);
            Vector3 bulletsTarget = new Vector3(shotx, shoty, speed) + Start;
            Instantiate(bullets, bulletsTarget, Quaternion.Euler(0, 0, displacementAngle + intervalAngle * i));
        }
    }
    public void ShootAround(Vector3 Start, GameObject bullets, int amount, float speed, float displacementAngle, float distance)
    {
        float intervalAngle = 360f / amount;
        for (int i = 0; i < amount; i++)
        {
            var shotx = distance * Mathf.Cos((displacementAngle + intervalAngle * i) * Mathf.Deg2Rad);
            var shoty = distance * Mathf.Sin((displacementAngle + intervalAngle * i) * Mathf.Deg2Rad);
            Vector3 bulletsTarget = new Vector3(shotx, shoty, speed) + Start;
            Instantiate(bullets, bulletsTarget, Quaternion.Euler(0, 0, displacementAngle + intervalAngle * i));
        }
    }
    //任意物件的射擊
    public void shotToTarget(GameObject bullets, Vector3 start, Vector3 target, float speed, float offseteAngle, float distance)
    {
        float angle;
        angle = GetAngle(start, target);
        var shotx = distance * Mathf.Cos((angle + offseteAngle) * Mathf.Deg2Rad);
        var shoty = distance * Mathf.Sin((angle + offseteAngle) * Mathf.Deg2Rad);
        Vector3 bulletsTarget = new Vector3(shotx, shoty, speed) + start;
        // Taken from the object pool instead of instantiated. offseteAngle is added to both the
        // spawn direction and the rotation.
        objPool.GetInstance().GetObj(bullets, bulletsTarget, Quaternion.Euler(0, 0, angle + offseteAngle));
    }
    public void shotToTarget(string bullets, Vector3 start, Vector3 target, float speed, float offseteAngle, float distance)
    {
        float angle;
        angle = GetAngle(start, target);
        var shotx = distance * Mathf.Cos((angle + offseteAngle) * Mathf.Deg2Rad);
        var shoty = distance * Mathf.Sin((angle + offseteAngle) * Mathf.Deg2Rad);
        Vector3 bulletsTarget = new Vector3(shotx, shoty, speed) + start;
        objPool.GetInstance().GetObj(bullets, bulletsTarget, Quaternion.Euler(0, 0, angle + offseteAngle));
    }
    /// <summary>
    /// Spawns at start itself with no offset distance, rotated to face target.
    /// </summary>
    public void shotToTarget(GameObject bullets, Vector3 start, Vector3 target, float speed)
    {
        float angle;
        angle = GetAngle(start, target);
        Instantiate(bullets, start, Quaternion.Euler(0, 0, angle));
    }
    //使用方法 BulletsFunction.Instance.ShotAround（）
    public void ShotAround(Vector3 Start, string bullets, int amount, float speed, float Angle)
    {
        // String-keyed pooled ring at a fixed 0.5 distance, offset by Angle as in the
        // displacementAngle overload.
        float shotDistance = 0.5f;
        float intervalAngle = 360f / amount;
        for (int i = 0; i < amount; i++)
        {
            var shotx = shotDistance * Mathf.Cos((Angle + intervalAngle * i) * Mathf.Deg2Rad);
            var shoty = shotDistance * Mathf.Sin((Angle + intervalAngle * i) * Mathf.Deg2Rad);
            Vector3 bulletsTarget = new Vector3(shotx, shoty, speed) + Start;
            objPool.GetInstance().GetObj(bullets, bulletsTarget, Quaternion.Euler(0, 0, Angle + intervalAngle * i));
        }
    }
}
