/*
 * Runs the life of one pooled laser whose first child is a sprite line. It fades in as a warning,
 * and from readyTime to endTime it brightens, widens and carries the Enemy2 tag. After endTime it
 * narrows and reverts to BackGround, and 4 s past endTime it returns to the pool. OnEnable resets
 * alpha, timer and width, so each reuse replays the timeline.
 */
using UnityEngine;

//生命球中央直毀滅銳利
public class LaserAttack : MonoBehaviour {
    public bool shotSound;
    public Vector4 color = new Vector4(1f, 1f, 1f, 1f);
    public float readyTime = 1.5f;
    public float endTime = 3f;
    private GameObject line;
    private float curLifeTime;
    private SpriteRenderer sr;

    // Use this for initialization
    void Start () {
        line = transform.GetChild(0).gameObject;
        line.tag = "BackGround";
        sr = line.GetComponent<SpriteRenderer>();
        sr.color = new Vector4(color.x, color.y, color.z, 0);
    }

    void OnEnable()
    {
        // Detaches from any parent the object still has when it is enabled.
        if(transform.parent != null)
        {
            transform.SetParent(null);
        }
        line = transform.GetChild(0).gameObject;
        line.tag = "BackGround";
        sr = line.GetComponent<SpriteRenderer>();
        sr.color = new Vector4(color.x, color.y, color.z, 0);

        curLifeTime = 0;
        line.transform.localScale = new Vector3(line.transform.localScale.x, 0.01f, line.transform.localScale.z);
    }

    void OnDisable()
    {
    }

    // Update is called once per frame
    void Update () {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            curLifeTime += Time.deltaTime;

            // Branches run from the latest phase to the earliest because the time tests overlap;
            // with endTime 3 the laser is recycled at 7 s.
            if (curLifeTime >= endTime + 4){
                objPool.GetInstance().RecycleObj(gameObject);
            }
            else if (curLifeTime >= endTime){
                sizeChange_y(0);
                line.tag = "BackGround";
            }
            else if (curLifeTime >= readyTime && curLifeTime < endTime){
                colorChange(color.w);
                sizeChange_y(0.1f);
                // The tag test makes the sound and the tag switch happen once per firing phase.
                if (line.tag == "BackGround")
                {
                    if (shotSound)
                    {
                        SourceFunction.Instance.shotLaserSound();
                    }
                    line.tag = "Enemy2";
                }
            }
            else{
                colorChange(0.2f);
            }
        }        
    }

    void colorChange(float colora)
    {
        float a = sr.color.a;
        // Alpha rises by 1 per second up to colora: from 0, the warning reaches 0.2 after 0.2 s.
        a = Mathf.Clamp(a + 1f * Time.deltaTime, 0f, colora);
        sr.color = new Vector4(color.x, color.y, color.z, a);
    }

    void sizeChange_y(float targetSizeY)
    {
        float sizeY = line.transform.localScale.y;
        // At 0.2 per second, the 0.01 start width reaches 0.1 in 0.45 s.
        sizeY=Mathf.MoveTowards(sizeY, targetSizeY, 0.2f * Time.deltaTime);
        line.transform.localScale = new Vector3(line.transform.localScale.x, sizeY, line.transform.localScale.z);
    }
}
