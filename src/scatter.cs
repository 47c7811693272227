/*
 * While playing, drifts along its own right axis at 2.2 units per second, passes -1.3 to
 * GameFunction.FadeInOut each frame, and is destroyed once outside x ±6 or y ±4.
 */
using UnityEngine;

public class scatter : MonoBehaviour {

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {


        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            transform.position += transform.right.normalized * 2.2f * Time.deltaTime;
            GameFunction.Instance.FadeInOut(gameObject, -1.3f);

            if (transform.position.x > 6 || transform.position.x < -6)
                Destroy(gameObject);
            if (transform.position.y > 4 || transform.position.y < -4)
                Destroy(gameObject);
        }

    }
}
