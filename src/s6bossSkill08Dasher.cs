/*
 * Flies a pooled object straight along its local right axis while the game plays. It returns
 * itself to the pool lifeTime seconds after activation. Start and OnEnable reset the timers and
 * set the y scale from the rotation. Shot fires a fan of forwardMove bullets each time
 * shotInterval has built up, and Suicide recycles the object at once.
 */
using UnityEngine;

public class s6bossSkill08Dasher : MonoBehaviour
{
    public float moveSpeed = 1f;
    public float lifeTime = 3f;

    public bool shot;
    public float shotInterval = 1f;
    public int bulletAmount = 1;
    public float bulletMoveSpeed = 1f;
    public float intervalAngle;
    public float angleIncrease;
    public GameObject bullet;
    public float varietyStartTime;
    public float varietyEndTime = 99f;
    public float acceleration;

    private float loopTime;
    private float shotAngle;
    private GameObject clone;
    private float startTime = 3f;
    // Use this for initialization
    void Start()
    {
        loopTime = 0f;
        startTime = Time.time;
        // For a pure z rotation the quaternion's z is sin(angle/2): Euler(0,0,180) gives 1 and
        // sets y scale to -1, while Euler(0,0,0) gives 0 and keeps it at 1.
        if (transform.rotation.z >= 0.7071068f)
            transform.localScale = new Vector3(transform.localScale.x, -1f, transform.localScale.z);
        else
            transform.localScale = new Vector3(transform.localScale.x, 1f, transform.localScale.z);
    }

    /// <summary>
    /// Repeats Start's reset so an object taken again from the pool restarts its lifetime and
    /// orientation.
    /// </summary>
    private void OnEnable()
    {
        loopTime = 0f;
        startTime = Time.time;
        if (transform.rotation.z >= 0.7071068f)
            transform.localScale = new Vector3(transform.localScale.x, -1f, transform.localScale.z);
        else
            transform.localScale = new Vector3(transform.localScale.x, 1f, transform.localScale.z);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            transform.position += transform.right.normalized * moveSpeed * Time.deltaTime;
            // Counted from the last enable; recycling rather than destroying lets the pool reuse
            // the object.
            if (Time.time - startTime > lifeTime)
                objPool.GetInstance().RecycleObj(gameObject);
        }
    }

    void Shot()
    {

        loopTime += Time.deltaTime;
        // loopTime is set to 0 rather than reduced, so at most one volley fires per call and time
        // past shotInterval is dropped.
        while(loopTime>= shotInterval)
        {
            shotAngle += angleIncrease;
            for (int i = 0; i < bulletAmount; i++)
            {

                // The fan is centred on shotAngle, which grows by angleIncrease each volley: 3
                // bullets 15 degrees apart face shotAngle-15, shotAngle and shotAngle+15.
                clone = objPool.GetInstance().GetObj(bullet, transform.position, Quaternion.Euler(0, 0, shotAngle + intervalAngle * i - (bulletAmount - 1) * intervalAngle * 0.5f));
                forwardMove mover = clone.AddComponent<forwardMove>();
                mover.moveSpeed = bulletMoveSpeed;
                mover.varietyStartTime = varietyStartTime;
                mover.varietyEndTime = varietyEndTime;
                mover.acceleration = acceleration;
            }
            loopTime = 0;
        }
    }

    /// <summary>
    /// Sends the object back to the pool instead of destroying it.
    /// </summary>
    void Suicide()
    {
        objPool.GetInstance().RecycleObj(gameObject);
    }
}
