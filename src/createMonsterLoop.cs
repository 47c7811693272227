/*
 * After a collider named progressTrigger enters, spawns a sardine every loopTime seconds of play
 * at a random point inside the burnPos rectangle, and gives this object a Suicide lasting duration
 * plus one second.
 */
using UnityEngine;

public class createMonsterLoop : MonoBehaviour {
  public GameObject sardine;
  public float duration = 5;
  public float loopTime = 0.5f;
  public float burnPosXmin, burnPosXmax,burnPosYmin,burnPosYmax;
  private float curlifeTime;
  private float curloopTime;
  private bool isTriggered;
  // Use this for initialization
  void Start() {

  }

  // Update is called once per frame
  void Update() {
    if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying&&isTriggered)
    {
      curlifeTime += Time.deltaTime;
      curloopTime += Time.deltaTime;
      if (curloopTime >= loopTime)
      {        
        Instantiate(sardine, new Vector3(Random.Range(burnPosXmin, burnPosXmax), Random.Range(burnPosYmin, burnPosYmax)), transform.rotation);
        // Resetting to zero drops the overshoot, so a 0.6-second frame with loopTime 0.5 spawns
        // one sardine and starts counting again from zero.
        curloopTime = 0;
      }
    }
  }
  void OnTriggerEnter2D(Collider2D col) {
    if (col.name == "progressTrigger")
    {
      isTriggered = true;
      gameObject.AddComponent<Suicide>().lifeTime = duration+1;
    }
  }
}
