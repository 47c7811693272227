/*
 * Each frame eases a Text color toward targetColor at once; without a Text, a SpriteRenderer is
 * eased only while its lifetime, counted during play or title status, lies between startTime and
 * endTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorChange : MonoBehaviour
{
	public Vector4 targetColor;
	public float changeSpeed = 2f;
	public float startTime;
	public float endTime=999;
	float curLifeTime;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		if (GetComponent<Text>())
		{
			// Lerp with t = changeSpeed × deltaTime closes a fixed share of the gap: at 2 and 60
			// fps, about 3.3% per frame.
			GetComponent<Text>().color = Color.Lerp(GetComponent<Text>().color, targetColor, changeSpeed * Time.deltaTime);
			return;
		}
		if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying || GameFunction.Instance.gameStatus == GameFunction.GameStatus.isTitle)
		{
			curLifeTime += Time.deltaTime;
			if (curLifeTime >= startTime && curLifeTime <= endTime)
			{
				GetComponent<SpriteRenderer>().color = Color.Lerp(GetComponent<SpriteRenderer>().color, targetColor, changeSpeed * Time.deltaTime);
			}
		}
	}
}
