/*
 * Moves a child object around its parent on an ellipse whose radii grow toward radiusXmax and
 * radiusYmax and whose angular speed changes by angleAcceleration. While tagged "Enemy" it drops
 * one stationary bullet at its position every 0.07 s. Each frame CycleMoving recentres on the
 * parent before shot uses the new angle. The object destroys itself once curLifeTime reaches
 * lifeTime. center, the radii, angle, angleIncrease and both lifetimes come from CycleMove_center.
 */
using UnityEngine;

public class S4Skill6Tako : CycleMove_center {
    GameObject parent;
    public float angleAcceleration;
    public float radiusXadd, radiusYadd;
    public float radiusXmax = 1, radiusYmax = 1;
    float loopTime = 0;
    float[] shotAngle = new float[2];

    void Start() {
        // Requires a parent transform. The first position on the ellipse is set here, before any
        // Update.
        parent = transform.parent.gameObject;
        center = parent.transform.position;
        transform.position = new Vector3(radiusX * Mathf.Cos(angle * Mathf.Deg2Rad),
                                radiusY * Mathf.Sin(angle * Mathf.Deg2Rad), 0) + center;
    }

    void Update() {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {
            CycleMoving();
            shot();
            curLifeTime += Time.deltaTime;
            Dead();
        }
    }

    void shot() {
        loopTime += Time.deltaTime;
        if (loopTime > 0.07f && gameObject.tag == "Enemy") {
            // Bullet colour shows the direction of travel: white while angleIncrease is positive,
            // ink when it is zero or negative.
            if (angleIncrease > 0) {
                TargetShoot(transform.position, "cycleBullet_white", angle, 0, 0);
            } else {
                TargetShoot(transform.position, "cycleBullet_ink", angle, 0, 0);
            }
            loopTime = 0;
        }
    }

    void CycleMoving() {
        center = parent.transform.position;
        transform.position = new Vector3(radiusX * Mathf.Cos(angle * Mathf.Deg2Rad),
                                radiusY * Mathf.Sin(angle * Mathf.Deg2Rad), 0) + center;
        // The position above uses the previous frame's angle. Repeat then wraps the new angle into
        // [0, 360).
        angle = Mathf.Repeat(angle += angleIncrease * Time.deltaTime, 360);

        angleIncrease += angleAcceleration * Time.deltaTime;
        // Clamped so each radius stays between 0 and its max. Example: radiusXadd 0.5 with max 1
        // takes radiusX from 0 to 1 in 2 s and holds it there.
        radiusX = Mathf.Clamp(radiusX + radiusXadd * Time.deltaTime, 0, radiusXmax);
        radiusY = Mathf.Clamp(radiusY + radiusYadd * Time.deltaTime, 0, radiusYmax);
    }

    void Turn() {
        if (turnAroundX) {
            if (angle > 90 && transform.localScale.x < 0) {
                transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
            }
            if (angle > 270 && transform.localScale.x > 0) {
                transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
            }
        }
    }

    void Dead() {
        if (curLifeTime >= lifeTime) {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Destroys only this component, so a disabled instance no longer orbits or fires.
    /// </summary>
    private void OnDisable() {
        Destroy(this);
    }

    GameObject clone;
    /// <summary>
    /// Speed and distance are both 0 here, so bullets spawn on the tako at rest and then follow
    /// forwardMove's acceleration of 0.5 with times 2.5 and 5.
    /// </summary>
    void TargetShoot(Vector3 Start, string bullets, float angle, float speed, float distance) {
        float x = 0; float y = 0;
        float shotR = distance;
        x = shotR * Mathf.Cos(angle * Mathf.Deg2Rad);
        y = shotR * Mathf.Sin(angle * Mathf.Deg2Rad);

        Vector3 pos = new Vector3(x, y, 0) + Start;
        clone = objPool.GetInstance().GetObj(bullets, pos, Quaternion.Euler(0, 0, angle));
        forwardMove mover = clone.AddComponent<forwardMove>();
        mover.moveSpeed = speed;
        mover.varietyStartTime = 2.5f;
        mover.varietyEndTime = 5;
        mover.acceleration = 0.5f;
    }

    float GetAngle(Vector3 a, Vector3 b) {
        if (a.x == b.x && a.y == b.y)
            return 0;
        b -= a;
        b.z = 0;
        var angle = Mathf.Acos(b.x / b.magnitude) * Mathf.Rad2Deg;
        return b.y >= 0 ? angle : 360 - angle;
    }

}
