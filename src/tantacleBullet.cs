/*
 * Moves a pooled tentacle segment back and forth along its up axis for 5 s. It then fades the
 * segment, releases one ink bullet in a random direction and retags it "BackGround". At 8.5 s the
 * object is destroyed, while touching a "ClearWall" returns it to the pool instead.
 */
using UnityEngine;

public class tantacleBullet : MonoBehaviour {
    GameObject clone;
    public GameObject cycleBullet_ink;
    float radius = 1, moveSpeed = 200;
    float lifeTime, angle;
    bool isShot;
    string objTag;

    void Awake() {
        // Saves the starting tag before Update can retag the object, so OnDisable can restore it.
        objTag = gameObject.tag;
    }

    void Start() {
    }

    /// <summary>
    /// Pooled instances must start over, so timer, shot flag, colour and tag are reset.
    /// </summary>
    private void OnDisable() {
        lifeTime = 0;angle = 0;
        isShot = false;
        GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, 1);
        gameObject.tag = objTag;
    }

    void Update(){
        if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying){
            lifeTime += Time.deltaTime;
            move();
            if (lifeTime>= 5) {
                FadeInOut(gameObject, -1);
                if (isShot == false) {
                    TargetShoot(transform.position, cycleBullet_ink, Random.Range(0f, 360f), 0, 0);
                    // isShot limits each life to one ink bullet.
                    isShot = true; gameObject.tag = "BackGround";
                }
            }
            if (lifeTime>= 8.5f) {
                Destroy(gameObject);
            }
        }
    }

    void move() {
        // Velocity is radius·sin(angle), and angle grows by 200°/s (about 3.49 rad/s). The segment
        // therefore oscillates every 1.8 s, moving between its start and about 2/3.49 ≈ 0.57 units
        // ahead, never behind.
        transform.position += transform.up.normalized * radius *
            Mathf.Sin(angle * Mathf.Deg2Rad) * Time.deltaTime;
        angle += moveSpeed * Time.deltaTime;
    }

    /// <summary>
    /// At fadeSpeed −1, alpha drops by 1 per second, so an opaque segment is transparent by 6 s.
    /// Clamp01 holds it at 0 after that.
    /// </summary>
    public void FadeInOut(GameObject obj, float fadeSpeed) {
        float alpha = obj.GetComponent<SpriteRenderer>().color.a;
        alpha += fadeSpeed * Time.deltaTime;
        obj.GetComponent<SpriteRenderer>().color = new Color(
            obj.GetComponent<SpriteRenderer>().color.r,
            obj.GetComponent<SpriteRenderer>().color.g,
            obj.GetComponent<SpriteRenderer>().color.b,
            Mathf.Clamp01(alpha)
        );
    }

    /// <summary>
    /// The ink bullet spawns on the segment at speed 0, and forwardMove is given acceleration 0.2
    /// with times 0 and 5.
    /// </summary>
    void TargetShoot(Vector3 Start, GameObject bullets, float angle, float speed, float distance) {
        float x = 0, y = 0, shotR = distance;
        x = shotR * Mathf.Cos(angle * Mathf.Deg2Rad);
        y = shotR * Mathf.Sin(angle * Mathf.Deg2Rad);
        Vector3 pos = new Vector3(x, y, 0) + Start;
        clone = objPool.GetInstance().GetObj(bullets, pos, Quaternion.Euler(0, 0, angle));
        forwardMove mover = clone.AddComponent<forwardMove>();
        mover.moveSpeed = speed;
        mover.varietyStartTime = 0;
        mover.varietyEndTime = 5;
        mover.acceleration = 0.2f;
    }

    private void OnTriggerEnter2D(Collider2D col) {
        if (col.tag == "ClearWall") {
            GameFunction.Instance.DeadAnime(gameObject, 0.6f);
            objPool.GetInstance().RecycleObj(gameObject);
        }
    }
}
