/*
 * Enemy with 75 hit points. Each overlap step with a PlayerBullet costs one point and hands the
 * bullet to BubbleDead, and at zero the enemy scatters three stars and dies. Touching a ClearWall
 * removes it without drops.
 */
using UnityEngine;

public class Lophiiformes : MonoBehaviour {
  public int hp = 75;
  // Use this for initialization
  void Start() {

  }

  // Update is called once per frame
  void Update() {

  }
  void OnTriggerStay2D(Collider2D col){
    if (col.tag == "PlayerBullet")
    {
      hp--;
      GameFunction.Instance.BubbleDead(col.gameObject);
      if(hp == 0){
        dropItem(0, 3, 0.5f);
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
      // Offsets are drawn separately per axis, so items land in a square of side 2 * radius around
      // the enemy, not in a circle.
      Instantiate(GameFunction.Instance.item_heart, new Vector3(transform.position.x+Random.Range(-radius,radius), transform.position.y + Random.Range(-radius, radius), 0), Quaternion.Euler(0, 0, 0));
    }
    for (int i = 0; i < star; i++)
    {
      Instantiate(GameFunction.Instance.item_star,new Vector3(transform.position.x + Random.Range(-radius, radius), transform.position.y + Random.Range(-radius, radius), 0),Quaternion.Euler(0,0,0));
    }
  }
  void Dead() {
    GameFunction.Instance.DeadAnime(gameObject,2);
    SourceFunction.Instance.EnemyDeadSound();
    Destroy(this.gameObject);
  }
}
