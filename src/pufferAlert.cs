using UnityEngine;

public class pufferAlert : MonoBehaviour {
  // Use this for initialization
  void Start() {

  }

  // Update is called once per frame
  void Update() {

  }
  void OnTriggerEnter2D(Collider2D col){
      // The alert collider is a child; the parent must carry pufferAttack.
      if(col.tag=="Player"){
      transform.parent.gameObject.GetComponent<pufferAttack>().Attack();
    }
  }
}
