/*
 * Runs a spinning enemy whose spawn z picks one of three attack modes; Start reads the z as a
 * whole number and then flattens it to 0. Every mode swoops in on a curve whose speed shrinks down
 * to a small loop, while a lifetime clock drives its volleys. Mode 0 fires one ring of ten
 * bullets, mode 1 fires five rings a quarter second apart, and mode 2 fires rings of twenty red
 * bullets about every 0.3 s. When the clock runs out the enemy vanishes with only the death
 * effect, while being worn down by player bullets drops stars and hearts through Dead.
 */
using UnityEngine;

public class seaStar01Move : MonoBehaviour
{
    /// <summary>
    /// Read from the spawn z. Any value other than 0, 1 or 2 leaves the enemy with zeroed motion,
    /// so it neither moves, fires nor times out.
    /// </summary>
    public int mode;
    /// <summary>
    /// Start sets this to 100 for modes 0 to 2; other modes keep the value assigned on the
    /// component.
    /// </summary>
    public int hp;
    private float MoveY;
    private float MoveX;
    /// <summary>
    /// Current speed in units per second along the heading held in angle; it is not a distance from
    /// any center.
    /// </summary>
    private float extent;
    public float angle;
    private float speed;
    public GameObject bullets;
    public GameObject bullets_red;
    /// <summary>
    /// Seconds of play counted in Update; every firing and expiry time compares against it.
    /// </summary>
    public float liveTime;
    /// <summary>
    /// Counts rings fired so far; modes 0 and 1 use it so each scheduled ring fires once.
    /// </summary>
    public int shotTimes;

    void Start()
    {
        mode = (int)this.gameObject.transform.position.z;
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 0f);

        // All three modes set the same entry. Above y = 0 the heading starts at 60 degrees and
        // turns clockwise at 150 per second; otherwise it starts at 300 and turns
        // counterclockwise. The first velocity is therefore (6.55, 11.34) or (6.55, -11.34) units
        // per second, bending as the heading turns.
        switch(mode)
        {
            case 0:
                hp = 100;
                if(this.transform.position.y > 0f)
                {
                    extent = 13.1f;
                    angle = 60f;
                    speed = -150f;
                }
                else
                {
                    extent = 13.1f;
                    angle = 300f;
                    speed = 150f;
                }
            break;

            case 1:
                hp = 100;
                if(this.transform.position.y > 0f)
                {
                    extent = 13.1f;
                    angle = 60f;
                    speed = -150f;
                }
                else
                {
                    extent = 13.1f;
                    angle = 300f;
                    speed = 150f;
                }
            break;

            case 2:
                hp = 100;
                if(this.transform.position.y > 0f)
                {
                    extent = 13.1f;
                    angle = 60f;
                    speed = -150f;
                }
                else
                {
                    extent = 13.1f;
                    angle = 300f;
                    speed = 150f;
                }
            break;

            default:
            break;
        }
    }
    
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            switch(mode)
            {
                case 0:
                    liveTime += Time.deltaTime;
                    // Spins the sprite at 500 degrees per second; this rotation does not feed the
                    // path, which comes from angle and extent.
                    this.transform.Rotate(Vector3.forward * 500f * Time.deltaTime);
                    angle = Mathf.Repeat(angle + speed * Time.deltaTime, 360f);
                    // Speed falls by 5 units per second from 13.1 to the 0.6 floor in 2.5 s. After
                    // that the enemy circles at 150 degrees per second on a loop of radius about
                    // 0.23 units.
                    extent = Mathf.Clamp(extent - 5f * Time.deltaTime, 0.6f, 13.1f);
                    MoveX = extent * Mathf.Cos(angle * Mathf.Deg2Rad);
                    MoveY = extent * Mathf.Sin(angle * Mathf.Deg2Rad);
                    this.gameObject.transform.position += new Vector3(MoveX * Time.deltaTime, MoveY * Time.deltaTime, 0f);

                    // At 2 s the speed has fallen to 3.1 units per second, and shotTimes limits
                    // the ring to that one frame.
                    if(liveTime > 2f && shotTimes == 0)
                    {
                        // Ten bullets 36 degrees apart starting at 90, the angle carried in z for
                        // seaStar01Bullet to read; the bullet's path ignores the rotation passed.
                        float localAngle = 90f;
                        // The last value, 414, is folded to 54 by the bullet's first Mathf.Repeat.
                        for(int i=0; i<10;i++)
                        {
                            Instantiate(bullets, new Vector3(this.transform.position.x, this.transform.position.y, localAngle), 
                            Quaternion.Euler(-1f,-1f,-1f));
                            localAngle += 36f;
                        }
                        SourceFunction.Instance.shotBulletsSound();
                        shotTimes = 1;
                    }

                    // Expiry calls DeadAnime and Destroy directly, skipping Dead's sound and any
                    // item drop.
                    if(liveTime > 10f)
                    {
                        GameFunction.Instance.DeadAnime(this.gameObject,1f);
                        Destroy(this.gameObject);
                    }
                break;

                case 1:
                    liveTime += Time.deltaTime;
                    this.transform.Rotate(Vector3.forward * 500f* Time.deltaTime);
                    angle = Mathf.Repeat(angle + speed * Time.deltaTime, 360f);
                    extent = Mathf.Clamp(extent - 5f * Time.deltaTime, 0.6f, 13.1f);
                    MoveX = extent * Mathf.Cos(angle * Mathf.Deg2Rad);
                    MoveY = extent * Mathf.Sin(angle * Mathf.Deg2Rad);
                    this.gameObject.transform.position += new Vector3(MoveX * Time.deltaTime, MoveY * Time.deltaTime, 0f);

                    // The else-if chain fires at most one ring per frame. If one long frame
                    // crosses several thresholds, the missed rings follow on the next frames
                    // instead of stacking up in one.
                    if(liveTime > 2f && shotTimes == 0)
                    {
                        float localAngle = 90f;
                        for(int i=0; i<10;i++)
                        {
                            Instantiate(bullets, new Vector3(this.transform.position.x, this.transform.position.y, localAngle), 
                            Quaternion.Euler(-1f,-1f,-1f));
                            localAngle += 36f;
                        }
                        SourceFunction.Instance.shotBulletsSound();
                        shotTimes ++;
                    }
                    else if(liveTime > 2.25f && shotTimes == 1)
                    {
                        float localAngle = 90f;
                        for(int i=0; i<10;i++)
                        {
                            Instantiate(bullets, new Vector3(this.transform.position.x, this.transform.position.y, localAngle), 
                            Quaternion.Euler(-1f,-1f,-1f));
                            localAngle += 36f;
                        }
                        SourceFunction.Instance.shotBulletsSound();
                        shotTimes ++;
                    }
                    else if(liveTime > 2.5f && shotTimes == 2)
                    {
                        float localAngle = 90f;
                        for(int i=0; i<10;i++)
                        {
                            Instantiate(bullets, new Vector3(this.transform.position.x, this.transform.position.y, localAngle), 
                            Quaternion.Euler(-1f,-1f,-1f));
                            localAngle += 36f;
                        }
                        SourceFunction.Instance.shotBulletsSound(); 
                        shotTimes ++;
                    }
                    else if(liveTime > 2.75f && shotTimes == 3)
                    {
                        float localAngle = 90f;
                        for(int i=0; i<10;i++)
                        {
                            Instantiate(bullets, new Vector3(this.transform.position.x, this.transform.position.y, localAngle), 
                            Quaternion.Euler(-1f,-1f,-1f));
                            localAngle += 36f;
                        }
                        SourceFunction.Instance.shotBulletsSound();
                        shotTimes ++;
                    }
                    else if(liveTime > 3f && shotTimes == 4)
                    {
                        float localAngle = 90f;
                        for(int i=0; i<10;i++)
                        {
                            Instantiate(bullets, new Vector3(this.transform.position.x, this.transform.position.y, localAngle), 
                            Quaternion.Euler(-1f,-1f,-1f));
                            localAngle += 36f;
                        }
                        SourceFunction.Instance.shotBulletsSound();
                        shotTimes ++;
                    }

                    // Mode 1 expires earlier, at 8 s, after its last ring near 3 s.
                    if(liveTime > 8f)
                    {
                        GameFunction.Instance.DeadAnime(this.gameObject,1f);
                        Destroy(this.gameObject);
                    }
                break;

                case 2:
                    liveTime += Time.deltaTime;
                    this.transform.Rotate(Vector3.forward * 500f* Time.deltaTime);
                    angle = Mathf.Repeat(angle + speed * Time.deltaTime, 360f);
                    // Speed shrinks faster here and reaches the 0.6 floor about 2.27 s in, so most
                    // red rings leave from the small loop.
                    extent = Mathf.Clamp(extent - 5.5f * Time.deltaTime, 0.6f, 13.1f);
                    MoveX = extent * Mathf.Cos(angle * Mathf.Deg2Rad);
                    MoveY = extent * Mathf.Sin(angle * Mathf.Deg2Rad);
                    this.gameObject.transform.position += new Vector3(MoveX * Time.deltaTime, MoveY * Time.deltaTime, 0f);

                    // The remainder test is true on the first frame after each multiple of 0.3 s,
                    // because liveTime then sits less than one frame past it. Between 2 and 5 s
                    // that gives rings on the frames following 2.1, 2.4 and so on up to 4.8, about
                    // ten in all.
                    if(liveTime > 2f && liveTime < 5f && (liveTime % 0.3 <= Time.deltaTime))
                    {
                        float localAngle = 90f;
                        // Twenty red bullets 18 degrees apart, from 90 up to 432; the bullet's
                        // Mathf.Repeat folds 432 to 72 on its first update.
                        for(int i=0; i<20;i++)
                        {
                            Instantiate(bullets_red, new Vector3(this.transform.position.x, this.transform.position.y, localAngle), 
                            Quaternion.Euler(-1f,-1f,-1f));
                            localAngle += 18f;
                        }
                        SourceFunction.Instance.shotBulletsSound();
                        shotTimes ++;
                    }

                    if(liveTime > 10f)
                    {
                        GameFunction.Instance.DeadAnime(this.gameObject,1f);
                        Destroy(this.gameObject);
                    }
                break;

                default:
                break;
            }
            
            
           
        }
    }
    
    void OnTriggerStay2D(Collider2D col)
    {
        // Because this is OnTriggerStay2D, a bullet still overlapping on a later physics step
        // counts again.
        if(col.tag == "PlayerBullet")
        {
            hp -= 1;
            GameFunction.Instance.BubbleDead(col.gameObject);
            if(hp == 0)
            {
                // Drops five stars and then five hearts, each scattered up to 0.5 units from the
                // center on both axes.
                Instantiate (GameFunction.Instance.item_star,new Vector3(this.transform.position.x
                + Random.Range(-0.5f, 0.5f),this.transform.position.y
                + Random.Range(-0.5f, 0.5f),0f),Quaternion.Euler(0f,0f,0f));
                Instantiate (GameFunction.Instance.item_star,new Vector3(this.transform.position.x
                + Random.Range(-0.5f, 0.5f),this.transform.position.y
                + Random.Range(-0.5f, 0.5f),0f),Quaternion.Euler(0f,0f,0f));
                Instantiate (GameFunction.Instance.item_star,new Vector3(this.transform.position.x
                + Random.Range(-0.5f, 0.5f),this.transform.position.y
                + Random.Range(-0.5f, 0.5f),0f),Quaternion.Euler(0f,0f,0f));
                Instantiate (GameFunction.Instance.item_star,new Vector3(this.transform.position.x
                + Random.Range(-0.5f, 0.5f),this.transform.position.y
                + Random.Range(-0.5f, 0.5f),0f),Quaternion.Euler(0f,0f,0f));
                Instantiate (GameFunction.Instance.item_star,new Vector3(this.transform.position.x
                + Random.Range(-0.5f, 0.5f),this.transform.position.y
                + Random.Range(-0.5f, 0.5f),0f),Quaternion.Euler(0f,0f,0f));
                Instantiate (GameFunction.Instance.item_heart,new Vector3(this.transform.position.x
                + Random.Range(-0.5f, 0.5f),this.transform.position.y
                + Random.Range(-0.5f, 0.5f),0f),Quaternion.Euler(0f,0f,0f));
                Instantiate (GameFunction.Instance.item_heart,new Vector3(this.transform.position.x
                + Random.Range(-0.5f, 0.5f),this.transform.position.y
                + Random.Range(-0.5f, 0.5f),0f),Quaternion.Euler(0f,0f,0f));
                Instantiate (GameFunction.Instance.item_heart,new Vector3(this.transform.position.x
                + Random.Range(-0.5f, 0.5f),this.transform.position.y
                + Random.Range(-0.5f, 0.5f),0f),Quaternion.Euler(0f,0f,0f));
                Instantiate (GameFunction.Instance.item_heart,new Vector3(this.transform.position.x
                + Random.Range(-0.5f, 0.5f),this.transform.position.y
                + Random.Range(-0.5f, 0.5f),0f),Quaternion.Euler(0f,0f,0f));
                Instantiate (GameFunction.Instance.item_heart,new Vector3(this.transform.position.x
                + Random.Range(-0.5f, 0.5f),this.transform.position.y
                + Random.Range(-0.5f, 0.5f),0f),Quaternion.Euler(0f,0f,0f));
                Dead();
            }
        }
    }

    //사망 연출 후 파괴 오브젝트
    void Dead()
    {
        // Unlike expiry in Update, this path also plays the enemy death sound.
        GameFunction.Instance.DeadAnime(this.gameObject,1f);
        SourceFunction.Instance.EnemyDeadSound();
        Destroy(this.gameObject);
    }
}
