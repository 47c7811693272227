/*
 * Runs a timed laser attack from the moment the object starts or is re-enabled from the pool.
 * After shotTime, a thin warning line fades to half opacity. After a further lineDuration, it
 * widens to laserWidth, turns opaque and is retagged Enemy2. After laserDuration, it shrinks and
 * fades out, and four seconds later it is recycled. With shotTime 0 and the defaults: warning
 * 0–1.5 s, laser 1.5–4.5 s, fade 4.5–8.5 s. Phases are measured by Time.time but only applied
 * while the status is isPlaying.
 */
using UnityEngine;

public class IamLaser2 : MonoBehaviour
{
    [Tooltip("是否跟隨父物件")]
    public bool parent = true;
    [Tooltip("射擊時間點")]
    public float shotTime;
    [Tooltip("警告線粗度")]
    public float lineWidth = 0.01f;
    [Tooltip("雷射粗度")]
    public float laserWidth = 0.1f;
    [Tooltip("射擊音效")]
    public bool shotSound;
    public Vector4 color = new Vector4(1, 1, 1, 1);
    [Tooltip("警告線持續時間")]
    public float lineDuration = 1.5f;
    [Tooltip("雷射持續時間")]
    public float laserDuration = 3f;

    float lineSizeY = 0.01f;
    float startTime;

    SpriteRenderer sr;

    void Start()
    {
        // Detaches when parent is false, so the laser stops following its parent's transform.
        if (transform.parent != null && parent == false) transform.SetParent(null);

        // Starts tagged BackGround; the later switch to Enemy2 also serves as a one-time flag for
        // the shot sound.
        gameObject.tag = "BackGround";

        sr = GetComponent<SpriteRenderer>();
        sr.color = new Vector4(color.x, color.y, color.z, 0);
        startTime = Time.time;
        transform.localScale = new Vector3(transform.localScale.x, lineWidth, transform.localScale.z);
    }

    private void OnEnable()
    {
        // Repeats Start's reset so a pooled laser restarts its timeline each time it is reused.
        if (transform.parent != null && parent == false) transform.SetParent(null);

        gameObject.tag = "BackGround";

        sr = GetComponent<SpriteRenderer>();
        sr.color = new Vector4(color.x, color.y, color.z, 0);
        startTime = Time.time;
        transform.localScale = new Vector3(transform.localScale.x, lineWidth, transform.localScale.z);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            if (Time.time - startTime >= laserDuration + lineDuration + shotTime + 4)
            {
                objPool.GetInstance().RecycleObj(gameObject);
                return;
            }
            else if (Time.time - startTime >= laserDuration + lineDuration + shotTime)
            {//結束雷射
                sizeChange_y(0, 0.4f);
                colorChange(0, -5);
                gameObject.tag = "BackGround";
                return;
            }
            else if (Time.time - startTime >= lineDuration + shotTime && Time.time - startTime < laserDuration + lineDuration + shotTime)
            {
                sizeChange_y(laserWidth, 0.4f);//改變線寬
                colorChange(1, 0.5f);
                // Runs once per shot, because the tag change below stops the sound from repeating.
                if (gameObject.tag == "BackGround")
                {
                    if (shotSound)//設定有發射聲音才走進去
                    {
                        SourceFunction.Instance.shotLaserSound();
                    }
                    gameObject.tag = "Enemy2";
                }
            }
            else if (Time.time - startTime >= shotTime)
            {
                //內層警告線
                colorChange(1f / 2, 0.5f);//改變顏色透明度

            }
        }


    }

    private void colorChange(float targetColora, float changeSpeed)
    {

        float a = sr.color.a;

        // Positive speed raises alpha up to the target, negative lowers it down to the target, and
        // zero leaves it. From 0 at speed 0.5, the half-opacity target is reached after one
        // second.
        if (changeSpeed > 0)
        {
            a = Mathf.Clamp(a + changeSpeed * Time.deltaTime, 0, targetColora);
        }
        else if (changeSpeed < 0)
        {
            a = Mathf.Clamp(a + changeSpeed * Time.deltaTime, targetColora, 1);
        }
        sr.color = new Vector4(color.x, color.y, color.z, a);

    }

    private void sizeChange_y(float targetSizeY, float changeSpeed)
    {//改變線寬

        float sizey = transform.localScale.y;

        // Height changes by 0.4 per second here, so widening from 0.01 to 0.1 takes about 0.23
        // seconds.
        sizey = Mathf.MoveTowards(sizey, targetSizeY, changeSpeed * Time.deltaTime);

        transform.localScale = new Vector3(transform.localScale.x, sizey, transform.localScale.z);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Touching the object named ClearAirWall returns the laser to the pool early.
        if (col.name == "ClearAirWall")
        {
            objPool.GetInstance().RecycleObj(gameObject);
        }
    }
}
