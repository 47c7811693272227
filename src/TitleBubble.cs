/*
 * Moves a randomly sized title-screen bubble upward each frame by a random offset, passes it to
 * GameFunction.FadeInOut with step -0.0625, and destroys it when the title state ends or it rises
 * past height 10.
 */
using UnityEngine;

public class TitleBubble : MonoBehaviour {
    public float moveX, moveY, size;
	// Use this for initialization
	void Start () {
        moveX = Random.Range(-0.01f, 0.01f);
        moveY = Random.Range(0.01f, 0.02f);
        size = Random.Range(1f, 4f);
        transform.localScale = new Vector3(size, size, 1f);
    }
	
	// Update is called once per frame
	void Update () {
		if(GameFunction.Instance .gameStatus == GameFunction.GameStatus.isTitle)
        {
            this.gameObject.transform.position += new Vector3(moveX, moveY, 0f);
        }
        else
        {
            // Destroy takes effect after this frame, so the lines below still run once.
            Destroy(this.gameObject);
        }
        GameFunction.Instance.FadeInOut(this.gameObject, -0.0625f);
        if (this.gameObject.transform.position.y > 10f)
        {
            Destroy(this.gameObject);
        }
	}
}
