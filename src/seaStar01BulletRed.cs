/*
 * Moves the red bullet along the same turning, speeding-up spiral as the white one, seeded the
 * same way from the spawn z and turning clockwise when spawned above y = 0. Its smaller numbers
 * throughout keep its loops far tighter.
 */
using UnityEngine;

public class seaStar01BulletRed : MonoBehaviour
{
    private float MoveX;
    private float MoveY;
    private float speed = 150f;
    private float extentAddSpeed = 1.3f;
    public float angle;
    public int direction; // 1 = CCW, -1 = CW
    private float extent = 0f;

    void Start()
    {
        if(this.transform.position.y > 0f)
            direction = -1;
        else
            direction = 1;


        angle = (int)this.gameObject.transform.position.z;
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y , 0f);
        extent = 0f;
        MoveX = extent * Mathf.Cos(angle * Mathf.Deg2Rad);
        MoveY = extent * Mathf.Sin(angle * Mathf.Deg2Rad);
        // The turn rate starts at 180 degrees per second and loses 60 per second until it reaches
        // 5, also about 2.9 s later.
        speed = 180f;
    }
    
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            speed = Mathf.Clamp(speed - 60f*Time.deltaTime, 5f, 300f);
            angle = Mathf.Repeat(angle + speed * Time.deltaTime * direction, 360f);
            // The speed gain decays from 1.3 to its 0.2 floor in about 0.58 s, leaving the bullet
            // near 0.44 units per second against the white bullet's 4.2; after that it adds 0.2
            // each second.
            extent += extentAddSpeed * Time.deltaTime;
            extentAddSpeed = Mathf.Clamp(extentAddSpeed - 1.9f*Time.deltaTime, 0.2f, 5f);
            MoveX = extent * Mathf.Cos(angle * Mathf.Deg2Rad);
            MoveY = extent * Mathf.Sin(angle * Mathf.Deg2Rad);
            this.gameObject.transform.position += new Vector3(MoveX* Time.deltaTime, MoveY * Time.deltaTime, 0f);
        }
    }
    
    void OnTriggerStay2D(Collider2D col)
    {
        //화면밖 벽과 닿으면 파괴
        if(col.tag == "ClearWall")
        {
            Destroy(this.gameObject);
        }
    }

}
