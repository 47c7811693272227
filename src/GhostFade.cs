using UnityEngine;

/// <summary>
/// Fades a pooled afterimage sprite's alpha to zero over durationTime seconds of playing time and
/// then returns the object to the pool.
/// </summary>
public class GhostFade : MonoBehaviour
{
    [Tooltip("殘影持續時間")]
    public float durationTime = 2;
    [Tooltip("殘影顏色")]
    public Color ghostColor = new Vector4(1, 1, 1, 1);

    void Start()
    {
        // Replaces the Inspector colour with the renderer's current colour, whose alpha then sets
        // the fade rate.
        ghostColor = GetComponent<SpriteRenderer>().color;
    }


    void Update()
    {

        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            Fade();
        }
    }




    void Fade()
    {

        SpriteRenderer thisSprite = GetComponent<SpriteRenderer>();

        // Recycling happens on the first frame after alpha has reached 0 or below.
        if (thisSprite.color.a <= 0)
        {
            objPool.GetInstance().RecycleObj(gameObject);
        }
        else
        {
            // Fades linearly. For example, alpha 1 over durationTime 2 loses 0.5 per second.
            float fadeSpeed = ghostColor.a / durationTime;

            Color curGhostColor = thisSprite.color;
            curGhostColor.a -= fadeSpeed * Time.deltaTime;
            thisSprite.color = curGhostColor;
        }

    }


}
