/*
 * When it touches the object named "MolaPlayer" while MolaControl's superTime is 0 or less, it
 * takes "ink_0" or "ink_1" from the pool at a random position and rotation.
 */
using UnityEngine;

public class InkBullet : MonoBehaviour {
    GameObject ink;
    void Start()   {

    }

    void Update()  {

    }

    private void OnTriggerEnter2D(Collider2D col) {
        if (MolaControl.Instance.superTime <= 0f && col.name == "MolaPlayer") {
            Vector3 randomPos = new Vector3(Random.Range(-5f, 5f), Random.Range(-2.5f, 2.5f), 0);
            objPool.GetInstance().GetObj("ink_" + Random.Range(0, 2), randomPos, Quaternion.Euler(0, 0, Random.Range(0f, 180f)));
        }
    }
}
