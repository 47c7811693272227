/*
 * Moves a spawned minion. For 3 s it eases toward a random point with x 0–5 and y −2–3.5. It then
 * chases the object named "MolaPlayer" in five 2-second bursts, 5 s apart, and removes itself once
 * tako is null. Nothing moves while the game is not playing.
 */
using UnityEngine;

public class ChestTako01 : MonoBehaviour {
    public GameObject tako;

    float lifeTime = 0;
    GameObject target;

    Vector3 startPos, targetPos;
    public float moveSpeed = 2f;
    float moveSpeed_2 = 1.4f;
    int moved = 0;
    void Start(){
        targetPos = new Vector3(Random.Range(0f, 5f),Random.Range(-2, 3.5f), 0);
        target = GameObject.Find("MolaPlayer");
    }

    void Update(){
        if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying){
            lifeTime += Time.deltaTime;
            if (lifeTime < 3f) {
                // Lerp by moveSpeed·Δt covers a fixed fraction of the remaining gap each frame, so
                // the minion slows as it nears the point.
                transform.position = Vector3.Lerp(transform.position, targetPos, moveSpeed * Time.deltaTime);
            } else if (lifeTime >= 5f && lifeTime <= 7) {
                targetPos = target.transform.position;
                transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed_2 * Time.deltaTime);
            } else if (lifeTime >= 10f && lifeTime <= 12) {
                targetPos = target.transform.position;
                transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed_2 * Time.deltaTime);
            } else if(lifeTime >= 15f && lifeTime <= 17) {
                targetPos = target.transform.position;
                transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed_2 * Time.deltaTime);
            } else if(lifeTime >= 20f && lifeTime <= 22) {
                targetPos = target.transform.position;
                transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed_2 * Time.deltaTime);
            } else if(lifeTime >= 25f && lifeTime <= 27) {
                targetPos = target.transform.position;
                transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed_2 * Time.deltaTime);
            }

            if (tako == null) {
                Destroy(gameObject);
            }
        }
    }
}
