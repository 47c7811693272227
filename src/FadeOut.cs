/*
 * Counts lifeTime down while the game is playing, then fades the sprite through
 * GameFunction.FadeInOut and returns the object to the pool at alpha 0. OnDisable restores
 * lifeTime and full alpha, so a pooled reuse starts over.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour {
    public float lifeTime;
    public float speed = -0.31f;
    float startLifeTime;
    void Start() {
        startLifeTime = lifeTime;
    }

    private void OnDisable() {
        lifeTime = startLifeTime;
        GetComponent<SpriteRenderer>().color = new Vector4(GetComponent<SpriteRenderer>().color.r,
            GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 1);
    }
    

    void Update() {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {
            lifeTime -= Time.deltaTime;
        }
        // This check sits outside the status check, so a fade that has begun continues even while
        // the game is not playing.
        if (lifeTime <= 0) {
            GameFunction.Instance.FadeInOut(gameObject, speed);
            if (GetComponent<SpriteRenderer>().color.a <= 0) {
                objPool.GetInstance().RecycleObj(gameObject);
            }
        }
    }
}
