/*
 * On first contact with a collider named progressTrigger, spawns monsterAmount monsters at
 * startPos and gives this object a 5-second Suicide. MoveToPos sends each monster toward its own
 * target, and the target steps by (posRandX, posRandY) on every pass.
 */
using UnityEngine;

public class createMoveToRandPos : MonoBehaviour {
  public GameObject monster;
  public Vector3 startPos,targetPos;
  public int monsterAmount = 1;
  public float moveSpeed = 1;
  public float posRandX;
  public float posRandY;
  public int randCount;
  private bool isTriggered;
  private GameObject clone;
  private bool randBool;
  // Use this for initialization
  void Start() {

  }

  // Update is called once per frame
  void Update() {

  }
  void OnTriggerEnter2D(Collider2D col) {
    if (col.name == "progressTrigger" && isTriggered == false){
      isTriggered = true;
      gameObject.AddComponent<Suicide>().lifeTime = 5;
      creMonster();
    }
  }
  void creMonster() {
    for (int i = 0; i < monsterAmount; i++)
    {
      randBool = (Random.value > 0.5f);
      // A skip spends one randCount and adds a loop pass, so the spawn count stays at
      // monsterAmount but that target slot stays empty. For example, with 3 monsters and a skip on
      // the first pass, targets 1 to 3 are used and target 0 is not.
      if (randBool == true && randCount>0)
      {
        randCount--;
        monsterAmount++;
      }
      else
      {
        if (gameObject.GetComponent<monsterAbilityValue>() != null)
        {
          clone = Instantiate(monster, startPos, transform.rotation);
        }
        else if (gameObject.GetComponent<IamABullet>() != null)
        {
          clone = objPool.GetInstance().GetObj(monster,startPos,transform.rotation);
        }
        else{
          clone = Instantiate(monster, startPos, transform.rotation);
        }
        clone.AddComponent<MoveToPos>().pos = targetPos;
        clone.GetComponent<MoveToPos>().moveSpeed = moveSpeed;
        clone.GetComponent<MoveToPos>().startTime = 1;
      }

      targetPos += new Vector3(posRandX,posRandY,0);
    }
  }
}
