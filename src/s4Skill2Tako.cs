/*
 * Moves a child object around its parent, recentring on the parent each frame. Its radii change by
 * radiusXadd and radiusYadd with no limit, so the path can spiral. While the object is tagged
 * "Enemy", shot fires a set of bullets every 0.12 s. Each set aims one red bullet, starting at
 * rest, back at the parent and three yellow ones away from it at speed 4, fanned 45° apart. Turn
 * flips the sprite with the orbit angle, and the object destroys itself when curLifeTime reaches
 * lifeTime.
 */
using UnityEngine;

public class s4Skill2Tako : CycleMove_center {
    GameObject parent;
    public float angleAcceleration;
    public float radiusXadd, radiusYadd;
    float loopTime;
    float shotAngle;
    public bool sound;
    void Start() {
        parent = transform.parent.gameObject;
        center = parent.transform.position;
        transform.position = new Vector3(radiusX * Mathf.Cos(angle * Mathf.Deg2Rad),
                                radiusY * Mathf.Sin(angle * Mathf.Deg2Rad), 0) + center;
    }

    void Update() {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {
            CycleMoving();
            shot();
            Turn();
            curLifeTime += Time.deltaTime;
            Dead();
        }
    }

    void shot() {
        loopTime += Time.deltaTime;
        if (loopTime > 0.12f && gameObject.tag == "Enemy") {
            // Example: a tako straight to the right of its parent gets 180°. The red bullet goes
            // left toward the centre, and the yellow ones go to 0°, 315° and 45°.
            shotAngle = GetAngle(transform.position, parent.transform.position);
            TargetShot(transform.position, "cycleBullet_red", shotAngle, 0);
            TargetShoot(transform.position, "cycleBullet_yellow", shotAngle + 180, 4, 0);
            TargetShoot(transform.position, "cycleBullet_yellow", shotAngle + 135, 4, 0);
            TargetShoot(transform.position, "cycleBullet_yellow", shotAngle + 225, 4, 0);
            loopTime = 0;
            // Only instances with sound set play the shot sound.
            if (sound) { SourceFunction.Instance.shotBulletsSound();}
        }
    }

    void CycleMoving() {
        center = parent.transform.position;
        transform.position = new Vector3(radiusX * Mathf.Cos(angle * Mathf.Deg2Rad),
                                radiusY * Mathf.Sin(angle * Mathf.Deg2Rad), 0) + center;
        angle = Mathf.Repeat(angle += angleIncrease * Time.deltaTime, 360);

        angleIncrease += angleAcceleration * Time.deltaTime;
        // No clamp here. A negative add drives the radius past zero, which mirrors the orbit.
        radiusX += radiusXadd * Time.deltaTime;
        radiusY += radiusYadd * Time.deltaTime;
    }

    /// <summary>
    /// Both checks run in order. For an angle from 90 to 270 a negative x-scale is flipped
    /// positive. Above 270 the scale always ends negative, because a negative scale is flipped
    /// twice. At 90 or less nothing changes.
    /// </summary>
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
    /// Destroys only this component when the object is disabled.
    /// </summary>
    private void OnDisable() {
        Destroy(this);
    }

    GameObject clone;
    /// <summary>
    /// The red bullet starts at speed 0, and forwardMove is given acceleration 1.1 with times 0 and
    /// 2.
    /// </summary>
    void TargetShot(Vector3 Start, string bullets, float angle, float distance) {
        float x = 0;float y = 0;
        float shotR = distance;
        x = shotR * Mathf.Cos(angle * Mathf.Deg2Rad);
        y = shotR * Mathf.Sin(angle * Mathf.Deg2Rad);
        Vector3 pos = new Vector3(x, y, 0) + Start;
        clone = objPool.GetInstance().GetObj(bullets, pos, Quaternion.Euler(0, 0, angle));
        forwardMove mover = clone.AddComponent<forwardMove>();
        mover.moveSpeed = 0;
        mover.varietyStartTime = 0;
        mover.varietyEndTime = 2;
        mover.acceleration = 1.1f;
    }

    /// <summary>
    /// Sets only moveSpeed and leaves forwardMove's other fields at their defaults.
    /// </summary>
    void TargetShoot(Vector3 Start, string bullets, float angle, float speed, float distance) {
        float x = 0;float y = 0;
        float shotR = distance;
        x = shotR * Mathf.Cos(angle * Mathf.Deg2Rad);
        y = shotR * Mathf.Sin(angle * Mathf.Deg2Rad);

        Vector3 pos = new Vector3(x, y, 0) + Start;
        clone = objPool.GetInstance().GetObj(bullets, pos, Quaternion.Euler(0, 0, angle));
        clone.AddComponent<forwardMove>().moveSpeed = speed;
    }

    /// <summary>
    /// Angle of a→b in degrees, 0–360, with negative y mirrored. Equal x and y return 0.
    /// </summary>
    float GetAngle(Vector3 a, Vector3 b) {
        if (a.x == b.x && a.y == b.y)
            return 0;
        b -= a;
        b.z = 0;
        var angle = Mathf.Acos(b.x / b.magnitude) * Mathf.Rad2Deg;
        return b.y >= 0 ? angle : 360 - angle;
    }
}
