/*
 * Slides this object by a per-second velocity while the game is playing. After a collider named
 * triggerBoss enters, that velocity eases to zero, the boss fight is flagged four seconds later,
 * and this component removes itself at ten seconds.
 */
using UnityEngine;

public class BGStopMove : MonoBehaviour {
  public float moveSpeedX = -0.4f;
  public float moveSpeedY;
  private bool isTriggered;
  // Use this for initialization
  void Start() {

  }

  // Update is called once per frame
  void Update() {
    if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
    {
      transform.position += new Vector3(moveSpeedX*Time.deltaTime, moveSpeedY * Time.deltaTime, 0);
      if (isTriggered)
      {
        // Adds 0.1 per second and clamps to [-20, 0], so the default -0.4 stops after four
        // seconds.
        moveSpeedX = Mathf.Clamp(moveSpeedX + 0.1f * Time.deltaTime, -20, 0);
        moveSpeedY = Mathf.Clamp(moveSpeedY + 0.1f * Time.deltaTime, -20, 0);
      }
    }
  }
  void OnTriggerEnter2D(Collider2D col) {
    if (col.name == "triggerBoss" && isTriggered == false)
    {
      isTriggered = true;
      Invoke("bossFight", 4);
      Invoke("dead", 10);
    }
  }
  void bossFight() {
    stage4Function.Instance.bossFighting = true;
  }
  void dead() {
    Destroy(this);
  }
}
