/*
 * Plays an entrance effect. While the game is playing, for the first second of play the object
 * spins at 347° per second and scales toward toScale at 8.5 units per second, so going from 0 to 1
 * takes about 0.12 s. Its color eases toward targetColor every playing frame.
 */
using UnityEngine;

public class RotateAppear : MonoBehaviour {
    public Vector4 targetColor;
    public float changeSpeed = 2;

    public float toScale;

    float lifeTime;
    float curScale;

    void Start() {
        curScale = transform.localScale.x;
    }
    // Update is called once per frame
    void Update () {
        if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying){
            lifeTime += Time.deltaTime;

            if (lifeTime < 1) {         
                transform.Rotate(0,0,347 * Time.deltaTime);
                curScale = Mathf.MoveTowards(curScale,toScale,8.5f * Time.deltaTime);
                transform.localScale = new Vector3(curScale,curScale,1);
            }           
            GetComponent<SpriteRenderer>().color = Color.Lerp(GetComponent<SpriteRenderer>().color,targetColor,changeSpeed * Time.deltaTime); 
        }
    }
}
