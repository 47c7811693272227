/*
 * Moves a bullet that waits startTime seconds of play, turns once toward the object named
 * targetName, then flies along its right axis. Its speed starts at zero and rises by acceleration
 * per second. The target is looked up on Start and again on each enable. OnDisable clears speed,
 * timer and the turn flag, so a reused object runs the same sequence again.
 */
using UnityEngine;

//加速 追蹤目標 禁止拉遠 牽制後續子彈
public class ForwardMove_changeTarget : MonoBehaviour {
    public float startTime;
    public float acceleration = 1f;
    public string targetName;

    private GameObject targetObj;
    private float bulletSpeed;
    private float lifeTime;
    private bool isChanged;

    // Use this for initialization
    void Start () {
        targetObj = GameObject.Find(targetName);
    }	

    void OnEnable()
    {
        targetObj = GameObject.Find(targetName);
    }

	// Update is called once per frame
	void Update () {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            lifeTime += Time.deltaTime;

            if (lifeTime >= startTime)
            {
                // Turning comes first so the first movement step already uses the new heading.
                changeTarget(targetObj);
                move();
                accelerate();
            }
        }
    }

    void changeTarget(GameObject target)
    {
        if (!isChanged){
            if (targetObj == null)
            {
                // With no target found, the bullet faces 180°.
                transform.rotation = Quaternion.Euler(0, 0, 180);
            }
            else
            {
                transform.rotation = Quaternion.Euler(0, 0, GetAngle(transform.position, target.transform.position));
            }
            isChanged = true;
        }
    }

    void move()
    {
        transform.position += transform.right.normalized * bulletSpeed * Time.deltaTime;
    }

    void accelerate()
    {
        bulletSpeed += acceleration * Time.deltaTime;
    }

    /// <summary>
    /// Degrees from a to b, counterclockwise from +x, in 0–360. An offset of (0,-1) gives
    /// acos(0)=90, then 360-90=270.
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

    void OnDisable()
    {
        bulletSpeed = 0;
        lifeTime = 0;
        isChanged = false;
    }
}
