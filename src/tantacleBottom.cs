/*
 * Grows a tentacle upward. Every 0.2 s of play it places one segment straight above itself, 21
 * segments in all. It removes itself when it touches a "ClearWall".
 */
using UnityEngine;

public class tantacleBottom : MonoBehaviour {
    float loopTime;
    GameObject clone;
    public GameObject tantacleBullet_red, tantacleBullet_white;
    int loopShot;
    void Start(){
    }

    void Update(){
        if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying){
            loopTime += Time.deltaTime;
            // loopShot runs from 0 to 20, so the segments sit 1 to 9 units above (1 +
            // 0.4·loopShot).
            if(loopTime > 0.2f && loopShot <= 20){
                tentacleUp(transform.position, 90, 1+loopShot*0.4f);
                loopShot++;
                SourceFunction.Instance.shotBulletsSound();
                loopTime = 0;
            }
        }
    }

    void tentacleUp(Vector3 start, float angle, float distance) {
        float x = 0; float y = 0;
        float shotR = distance;
        x = shotR * Mathf.Cos(angle * Mathf.Deg2Rad);
        y = shotR * Mathf.Sin(angle * Mathf.Deg2Rad);
        Vector3 pos = new Vector3(x, y, 0) + start;
        clone = objPool.GetInstance().GetObj(tantacleBullet_white, pos, Quaternion.Euler(0, 0, angle));
        clone = objPool.GetInstance().GetObj(tantacleBullet_red, pos, Quaternion.Euler(0, 0, angle));
        // The red pieces are offset by ±0.4 along each clone's own up axis. For a clone rotated
        // 90° about z that axis is horizontal, which gives a white core with a red piece on each
        // side.
        clone.transform.position += clone.transform.up * 0.4f;
        clone = objPool.GetInstance().GetObj(tantacleBullet_red, pos, Quaternion.Euler(0, 0, angle));
        clone.transform.position -= clone.transform.up * 0.4f;
    }

    private void OnTriggerEnter2D(Collider2D col) {
        if (col.tag == "ClearWall") {
            GameFunction.Instance.DeadAnime(gameObject, 0.6f);
            Destroy(gameObject);
        }
    }
}
