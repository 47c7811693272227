/*
 * Fades the sprite in, holds it, then fades it out; it advances only while the game is playing.
 */
using UnityEngine;

public class appearFadeInOut : MonoBehaviour {

    private float colorA;
    private float time;
    private float disappearTime = 5;

	void Start () {
        colorA = GetComponent<SpriteRenderer>().color.a;
    }
	
	// Update is called once per frame
	void Update () {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // Alpha rises 0.8 per second until it reaches 1, which takes 1.25 s from 0. Time then
            // counts up to disappearTime (5 s), after which alpha falls 0.8 per second. The
            // color's RGB channels are kept throughout.
            if (colorA < 1 && time <= disappearTime)
            {
                colorA += 0.8f * Time.deltaTime;
                GetComponent<SpriteRenderer>().color = new Vector4(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g,
                    GetComponent<SpriteRenderer>().color.b, colorA);
            }
            else if(colorA >= 1 && time <= disappearTime)
            {
                time += Time.deltaTime;
            }
            else if(time > disappearTime)
            {
                colorA -= 0.8f * Time.deltaTime;
                GetComponent<SpriteRenderer>().color = new Vector4(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g,
                    GetComponent<SpriteRenderer>().color.b, colorA);
            }

                
        }
	}
}
