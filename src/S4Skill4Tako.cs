/*
 * Drives a minion that alternates between moving and aimed bursts. Update runs a two-step cycle on
 * loopTime and action, and eases toward moveToPos every frame. Each burst fires ten ink bullets at
 * the object named "MolaPlayer", and the minion removes itself once tako is null.
 */
using UnityEngine;

public class S4Skill4Tako : MonoBehaviour {
    GameObject target, clone;

    public GameObject tako;
    public GameObject cycleBullet_ink;

    Vector3 moveToPos;
    int action;
    /// <summary>
    /// Only loopTime starts at 5, so the first burst comes 3 s after spawn. After that, each 8 s
    /// cycle picks a new destination at 5 s and fires at 8 s.
    /// </summary>
    float lifeTime,loopTime = 5;

    public float bulletAcceleration;
    void Start() {
        target = GameObject.Find("MolaPlayer");
        moveToPos = new Vector3(Random.Range(0, 4.8f), Random.Range(-3.1f,3.1f), 0);
        action = 1;
    }

    void Update() {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {
            loopTime += Time.deltaTime;
            if (tako == null) {
                Destroy(gameObject);
            }
            if (loopTime >= 5 && action == 0) {
                move();
                action += 1;
            } else if (loopTime >= 8 && action == 1) {
                shot();
                loopTime = 0;
                action = 0;
            }
            transform.position = Vector3.Lerp(transform.position, moveToPos, 1.8f * Time.deltaTime);
        }
    }

    void move() {
        // Keeps the minion in its current half: from the upper half it moves to y 2–3, from the
        // lower half to y −3 to −2.
        if (transform.position.y > 0)
            moveToPos = new Vector3(Random.Range(-4, 4.5f), Random.Range(2f, 3f), 0);
        else
            moveToPos = new Vector3(Random.Range(-4, 4.5f), Random.Range(-2f, -3f), 0);
    }

    void shot() {
        for (int i = 0; i < 10; i++) {
            float shotAngle = GetAngle(transform.position, target.transform.position);
            // Each bullet gets its own spread of ±18° around the line to the player and its own
            // speed of 1.25–3.3.
            shotAngle += Random.Range(-18f, 18f);
            float speed = Random.Range(1.25f, 3.3f);
            TargetShoot(transform.position, cycleBullet_ink, shotAngle, speed);
        }
        SourceFunction.Instance.shotBulletsSound();
    }

    /// <summary>
    /// Returns the angle of a→b in degrees, 0–360, from the acos of x over the length, with
    /// negative y mirrored. Example: b−a = (0, −1) gives acos 0 = 90, returned as 270. Equal x and
    /// y return 0 before any division by a zero length.
    /// </summary>
    public float GetAngle(Vector3 a, Vector3 b) {
        if (a.x == b.x && a.y == b.y) return 0;
        b -= a;
        b.z = 0;
        var angle = Mathf.Acos(b.x / b.magnitude) * Mathf.Rad2Deg;
        return b.y >= 0 ? angle : 360 - angle;
    }

    void TargetShoot(Vector3 start, GameObject bullets, float angle, float speed) {
        clone = objPool.GetInstance().GetObj(bullets, start, Quaternion.Euler(0, 0, angle));
        forwardMove mover = clone.AddComponent<forwardMove>();
        mover.moveSpeed = speed;
        mover.varietyStartTime = 0;
        mover.varietyEndTime = 4;
        mover.acceleration = bulletAcceleration;
    }
}
