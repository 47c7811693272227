/*
 * Scrolls a background sprite left at a rate set by its sorting layer, clones it once so the strip
 * continues, and destroys it far to the left. Layers BackGround4, BackGround3 and BackGround2 move
 * at 1.3, 0.52 and 0.13 units per second, and any other layer stays still.
 */
using UnityEngine;

public class BGMove : MonoBehaviour
{
	GameObject BackGround;
	SpriteRenderer sprite;
	float speed;
	int copyTimes;
	float width;

	void Start()
	{
		sprite = GetComponent<SpriteRenderer>();
		speed = -1.3f;
		BackGround = gameObject;
		copyTimes = 1;
		width = GetComponent<SpriteRenderer>().bounds.size.x; //取圖片x寬度	
	}

	void Update()
	{
		if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
		{
			switch (sprite.sortingLayerName)
			{
				case "BackGround4":
					gameObject.transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
					break;
				case "BackGround3":
					gameObject.transform.position += new Vector3(speed * 0.40f * Time.deltaTime, 0, 0);
					break;
				case "BackGround2":
					gameObject.transform.position += new Vector3(speed * 0.10f * Time.deltaTime, 0, 0);
					break;
			}

			// The clone sits one sprite width to the right, e.g. width 20 at x -6 places it at 14;
			// its own Start sets copyTimes to 1, so it clones itself in turn.
			if (gameObject.transform.position.x <= -6 && copyTimes == 1)
			{
				copyTimes--;
				Instantiate(BackGround, new Vector3(gameObject.transform.position.x + width, gameObject.transform.position.y, 0), transform.rotation);
			}

			if (gameObject.transform.position.x <= -20)
			{
				Destroy(gameObject);
			}
		}
	}

}
