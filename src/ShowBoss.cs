/*
 * While the game is playing, this passes itself to GameFunction.appearShow each frame with fixed
 * points and values, and schedules its own removal 20 seconds later.
 */
using UnityEngine;

public class ShowBoss : MonoBehaviour {

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            GameFunction.Instance.appearShow(gameObject, new Vector3(5.1f, 3.38f, 0), new Vector3(-1.68f, -3.67f, 0),
                7.5f, 0.7f);
            Invoke("destroy", 20.0f);
        }
    }

    void destroy()
    {
        Destroy(gameObject);
    }
}
