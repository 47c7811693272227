/*
 * Once a collider named progressTrigger enters, spawns monster at the world position pos with this
 * object's rotation, then gives this object a 20-second Suicide unless it already has one.
 */
using UnityEngine;

public class createMonster : MonoBehaviour {
  public GameObject monster;
  public Vector3 pos = new Vector3(7.5f,0,0);
  private bool isTriggered;
  // Use this for initialization
  void Start() {

  }

  // Update is called once per frame
  void Update() {

  }
  void OnTriggerEnter2D(Collider2D col) {
    if (col.name == "progressTrigger" && isTriggered == false)
    {
      isTriggered = true;
      Instantiate(monster, pos, transform.rotation);
      if (gameObject.GetComponent<Suicide>() == null)
      {
        gameObject.AddComponent<Suicide>().lifeTime = 20;
      }
    }

  }
}
