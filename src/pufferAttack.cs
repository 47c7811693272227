/*
 * On its first alert, whether a PlayerBullet overlaps it or the pufferAlert child sees the Player,
 * sets the Animator's attack flag, plays the shot sound, and fires three rings of ten yellow
 * bullets. The bullets are parented to this object, so they move with it.
 */
using UnityEngine;

public class pufferAttack : MonoBehaviour {
  private bool isAlert;
  public GameObject cycleBullet_yellow;
  private GameObject clone;
  // Use this for initialization
  void Start() {

  }

  // Update is called once per frame
  void Update() {

  }
  void OnTriggerStay2D(Collider2D col){
    if(col.tag=="PlayerBullet"){
      Attack();
    }
  }
  public void Attack(){
    // isAlert is never cleared here, so later hits do nothing.
    if(isAlert==false){
      isAlert = true;
     GetComponent<Animator>().SetBool("attack", true);
      // Bullets stop after moveTime, so the rings halt at about 0.7, 1.1 and 1.6 units (speed
      // times time), with 36 degrees between neighbouring bullets.
      shotAround(transform.position, cycleBullet_yellow, 10, 2, 0, 0.35f);
      shotAround(transform.position, cycleBullet_yellow, 10, 3, 0, 0.37f);
      shotAround(transform.position, cycleBullet_yellow, 10, 4, 0, 0.39f);
      SourceFunction.Instance.shotBulletsSound();
      
    }
  }
  /// <summary>
  /// Pool-based variant keyed by a bullet name; every bullet starts at this object's position, not
  /// at Start.
  /// </summary>
  void shotAround1(Vector3 Start, string bullets, int amount, float speed, float Angle,float moveTime){
    float spaceAngle = 360f / amount;
    for (int i = 0; i < amount; i++)
    {
      clone = objPool.GetInstance().GetObj(bullets, transform.position, Quaternion.Euler(0, 0, Angle + spaceAngle * i));
      // A reused bullet still carries its PufferBulletsMove, so only a new one gets one.
      if(!clone.GetComponent<PufferBulletsMove>()){
        clone.AddComponent<PufferBulletsMove>();
      }
      clone.GetComponent<PufferBulletsMove>().moveSpeed = speed;
      clone.GetComponent<PufferBulletsMove>().moveTime = moveTime;
      clone.transform.parent = gameObject.transform;
    }
  }
  void shotAround(Vector3 Start, GameObject bullets, int amount, float speed, float Angle, float moveTime)
  {
    float spaceAngle = 360f / amount;
    for (int i = 0; i < amount; i++)
    {
      clone = Instantiate(bullets, transform.position, Quaternion.Euler(0, 0, Angle + spaceAngle * i));
      clone.AddComponent<PufferBulletsMove>();
      clone.GetComponent<PufferBulletsMove>().moveSpeed = speed;
      clone.GetComponent<PufferBulletsMove>().moveTime = moveTime;
      clone.transform.parent = gameObject.transform;
    }
  }
}
