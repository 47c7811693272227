/*
 * Gives an object tagged Enemy hpMax hit points, refilled on Start and on every enable. Each
 * overlap step with a PlayerBullet costs one point and flashes the sprite; at zero the object
 * drops the set hearts and stars and dies. Touching a ClearWall removes it without drops.
 */
using UnityEngine;

public class monsterAbilityValue : MonoBehaviour {
  public int hpMax = 50;
  private int hp=1;
  public int dropHeartAmount;
  public int dropStarAmount;
  private float hurtTime;
  // Use this for initialization
  void Start() {
    hp = hpMax;
  }
  void OnEnable() {
    hp = hpMax;
  }

  // Update is called once per frame
  void Update() {
    hurtTime = Mathf.Clamp01(hurtTime-Time.deltaTime);
  }
  void OnTriggerStay2D(Collider2D col){
    if (col.tag == "PlayerBullet"&&gameObject.tag=="Enemy")
    {
      hp--;
      GameFunction.Instance.BubbleDead(col.gameObject);
      // Each hit sets 0.1 seconds of hurt time, which Update drains. Hurts and NoHurts swap
      // between the tinted and normal colour every 0.05 seconds, keeping alpha, until that time
      // runs out.
      hurtTime = 0.1f;
      Invoke("Hurts", 0);
      if (hp == 0){
        dropItem(dropHeartAmount, dropStarAmount, 0.5f);
        Dead();
      }
    }
    if (col.tag == "ClearWall")
    {
      Destroy(this.gameObject);
    }
  }
  // dropItem(掉落H, 掉落S, 掉落半徑)
  void dropItem(int heart, int star, float radius){
    for (int i = 0; i < heart; i++)
    {
      Instantiate(GameFunction.Instance.item_heart, new Vector3(transform.position.x+Random.Range(-radius,radius), transform.position.y + Random.Range(-radius, radius), 0), Quaternion.Euler(0, 0, 0));
    }
    for (int i = 0; i < star; i++)
    {
      Instantiate(GameFunction.Instance.item_star,new Vector3(transform.position.x + Random.Range(-radius, radius), transform.position.y + Random.Range(-radius, radius), 0),Quaternion.Euler(0,0,0));
    }
  }
  void Hurts(){
    GetComponent<SpriteRenderer>().color = new Vector4(1, 0.5f, 0.5f, GetComponent<SpriteRenderer>().color.a);
    Invoke("NoHurts", 0.05f);
  }
  void NoHurts()
  {
    GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, GetComponent<SpriteRenderer>().color.a);
    if (hurtTime>0)
    {
      Invoke("Hurts", 0.05f);
    }
  }
  void Dead() {


    // The death effect lasts one hundredth of hpMax, held to the range 1..10: 50 gives 0.5, which
    // is raised to 1, and 500 gives 5.
    GameFunction.Instance.DeadAnime(gameObject,Mathf.Clamp(hpMax*0.01f,1,10));
    SourceFunction.Instance.EnemyDeadSound();
    Destroy(this.gameObject);
  }
}
