using UnityEngine;

/// <summary>
/// Moves along its right axis for moveTime seconds, then stays put.
/// </summary>
public class PufferBulletsMove : MonoBehaviour {
  public float moveSpeed = 1;
  public float moveTime = 99;
  private float curLifeTime;
  // Use this for initialization
  void Start() {

  }

  // A bullet recycled to the pool moves its whole moveTime again when it is reused.
  void OnDisable() {
    curLifeTime = 0;
  }

  // Update is called once per frame
  void Update() {
    if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
    {
      // Time only advances while moving and while playing, so pauses don't shorten the travel.
      if(curLifeTime<=moveTime)
      {
        transform.position += transform.right.normalized * moveSpeed*Time.deltaTime;
        curLifeTime += Time.deltaTime;
      }
    }
  }
  void OnTriggerEnter2D(Collider2D col){
    if(col.tag=="ClearWall"){
    GameFunction.Instance.DeadAnime(gameObject,0.6f);
      // Returned to the pool rather than destroyed.
      objPool.GetInstance().RecycleObj(gameObject);
    }
  }
}
