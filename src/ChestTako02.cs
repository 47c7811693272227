/*
 * Makes a minion into a spiral emitter. Every 0.16 s it fires one bulletInk from the pool and
 * turns its aim by a random 10–20°. It removes itself once the stage's boss fight ends.
 */
using UnityEngine;

public class ChestTako02 : MonoBehaviour {
    float angle, loopTime = 0;
    public GameObject bulletInk;
    public float shotInterval = 0.16f;
    GameObject clone;
    void Start(){
        angle = Random.Range(0f, 360f);
    }
    void Update(){
        if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying){
            loopTime += Time.deltaTime;
            if (loopTime > shotInterval) {
                TargetShoot(transform.position, bulletInk, angle);
                angle += Random.Range(10f ,20f);
                // Resetting to 0 instead of subtracting drops the frame overshoot, so the real
                // gaps are slightly longer than shotInterval.
                loopTime = 0;
            }
            if(stage4Function.Instance.bossFighting == false){
                Destroy(gameObject);
            }
        }
    }
    void TargetShoot(Vector3 Start, GameObject bullets, float angle) {
        float x = 0;
        float y = 0;
        // Bullets appear 0.2 units out along angle at speed 0, and forwardMove is given
        // acceleration 0.5 and the times 1 and 5.
        float shotR = 0.2f;
        x = shotR * Mathf.Cos(angle * Mathf.Deg2Rad);
        y = shotR * Mathf.Sin(angle * Mathf.Deg2Rad);

        Vector3 pos = new Vector3(x, y, 0) + Start;
        clone = objPool.GetInstance().GetObj(bullets, pos, Quaternion.Euler(0, 0, angle));
        forwardMove mover = clone.AddComponent<forwardMove>();
        mover.moveSpeed = 0;
        mover.varietyStartTime = 1;
        mover.varietyEndTime = 5;
        mover.acceleration = 0.5f;
    }
}
