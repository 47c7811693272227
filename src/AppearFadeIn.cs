/*
 * Fades a sprite in from transparent to its starting alpha over appearTime seconds. While the fade
 * is in progress the object is tagged "BackGround", and once appearTime has passed it takes the
 * tag chosen by objTag. Start records the starting alpha on first activation, and OnEnable repeats
 * the reset each time the object is enabled again, for example when it is reused. Update only
 * advances while GameFunction reports isPlaying.
 */
using UnityEngine;

public class AppearFadeIn : MonoBehaviour
{
    [Tooltip("變成什麼tag")]
    public tagName objTag = tagName.EnemyBullet;
    public enum tagName
    {
        Enemy,
        EnemyBullet,
        Enemy2,
        Boss,
        WaterBullets
    }
    /// <summary>
    /// Alpha the sprite had when Start first ran; every later fade-in climbs back to this value.
    /// </summary>
    float targetColorA;

    public float appearTime = 1;
    float startTime;
    float changeColorSpeed;
    SpriteRenderer sr;
    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so this flag keeps OnEnable idle
    /// until Start has stored targetColorA, and keeps Start from redoing its setup.
    /// </summary>
    bool isStarted;

    void Start()
    {
        if (!isStarted)
        {
            sr = GetComponent<SpriteRenderer>();
            targetColorA = sr.color.a;
            // Alpha units per second, e.g. alpha 0.8 with appearTime 1 gives 0.8 per second, about
            // 0.013 per frame at 60 fps.
            changeColorSpeed = sr.color.a / appearTime;
            sr.color = new Vector4(sr.color.r, sr.color.g, sr.color.b, 0);
            GetComponent<SpriteRenderer>().color = sr.color;
            startTime = Time.time;
            gameObject.tag = "BackGround";
            isStarted = true;
        }
    }

    private void OnEnable()
    {
        if (isStarted)
        {
            sr = GetComponent<SpriteRenderer>();
            // Taken from the stored target rather than the current alpha, which may be anything
            // after an earlier fade.
            changeColorSpeed = targetColorA / appearTime;
            sr.color = new Vector4(sr.color.r, sr.color.g, sr.color.b, 0);
            GetComponent<SpriteRenderer>().color = sr.color;
            startTime = Time.time;
            gameObject.tag = "BackGround";
        }
    }

    void Update()
    {
        if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // startTime uses Time.time, which keeps running while gameStatus is not isPlaying. The
            // tag is set again every frame after appearTime. The fade runs on until the alpha
            // reaches targetColorA, so a frame skipped while not playing does not leave it short.
            if(Time.time - startTime > appearTime)
            {
                switch (objTag)
                {
                    case tagName.Enemy:
                        gameObject.tag = "Enemy";
                        break;
                    case tagName.EnemyBullet:
                        gameObject.tag = "EnemyBullet";
                        break;
                    case tagName.Enemy2:
                        gameObject.tag = "Enemy2";
                        break;
                    case tagName.Boss:
                        gameObject.tag = "Boss";
                        break;
                    case tagName.WaterBullets:
                        gameObject.tag = "WaterBullets";
                        break;
                    default:
                        gameObject.tag = "BackGround";
                        break;
                }         
            }
            if (sr.color.a < targetColorA)
            {
                float a = sr.color.a;
                // The clamp stops the last step from overshooting targetColorA, so the loop ends
                // exactly on it.
                a = Mathf.Clamp(a + changeColorSpeed * Time.deltaTime, 0f, targetColorA);
                sr.color = new Vector4(sr.color.r, sr.color.g, sr.color.b, a);
                GetComponent<SpriteRenderer>().color = sr.color;
            }
        }
    }
}
