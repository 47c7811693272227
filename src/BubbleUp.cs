/*
 * Moves a bubble upward and destroys it above y 5. Its mode is the integer part of its spawn z,
 * which Start then resets to 0. Mode 0 rises fast with a fixed random drift, mode 1 gets a random
 * size and speed and sways sideways, and other values never move.
 */
using UnityEngine;

public class BubbleUp : MonoBehaviour
{
	public float moveX;
	public int mode;
	public float upSpeed;
	public float angle;
	SpriteRenderer sprite;
	public float size;

	void Start()
	{
		moveX = Random.Range(-0.625f, 0.625f);
		// The cast truncates toward zero, so z 1.7 gives mode 1 and z -0.5 gives mode 0.
		mode = (int)transform.position.z;
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);

		switch (mode)
		{
			case 0:
				upSpeed = 6.25f;
				break;
			case 1:
				size = Random.Range(0.8f, 2.0f);
				transform.localScale = new Vector3(size, size, 0);
				upSpeed = Random.Range(0.625f, 1.3f);
				// The integer overload returns 0 to 359. The angle then grows 6.25 degrees per
				// second, so one sway takes 57.6 seconds and sideways speed stays within ±1 unit
				// per second.
				angle = Random.Range(0, 360);
				sprite = GetComponent<SpriteRenderer>();
				sprite.sortingLayerName = "Default";
				break;
		}
	}

	void Update()
	{
		if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
		{
			switch (mode)
			{
				case 0:
					gameObject.transform.position += new Vector3(moveX * Time.deltaTime, upSpeed * Time.deltaTime, 0);

					if (transform.position.y > 5)
					{
						Destroy(gameObject);
					}
					break;
				case 1:
					gameObject.transform.position += new Vector3(Mathf.Sin(angle * Mathf.Deg2Rad) * Time.deltaTime, upSpeed * Time.deltaTime, 0);

					GameFunction.Instance.FadeInOut(gameObject, Random.Range(-0.13f, -0.31f));
					angle += 6.25f * Time.deltaTime;

					if (transform.position.y > 5)
					{
						Destroy(gameObject);
					}
					break;
			}
		}
	}
}
