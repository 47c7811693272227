/*
 * Moves a bullet whose heading keeps turning while its speed builds, so it traces an outward
 * spiral. The spawner passes the starting heading in the z of the spawn position, which Start
 * reads as whole degrees and then flattens to 0. Bullets spawned above y = 0 turn clockwise, and
 * the rest turn counterclockwise.
 */
using UnityEngine;

public class seaStar01Bullet : MonoBehaviour
{
    private float MoveX;
    private float MoveY;
    private float speed = 150f;
    private float extentAddSpeed = 13f;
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
        // The turn rate starts at 200 degrees per second and loses 65 per second until it reaches
        // 10, about 2.9 s later.
        speed = 200f;
    }
    
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            speed = Mathf.Clamp(speed -65f*Time.deltaTime, 10f, 300f);
            angle = Mathf.Repeat(angle + speed * Time.deltaTime * direction, 360f);
            // The speed gain decays from 13 to its 0.8 floor in about 0.6 s, by which time the
            // bullet moves at roughly 4.2 units per second; after that it keeps gaining 0.8 each
            // second.
            extent += extentAddSpeed * Time.deltaTime;
            extentAddSpeed = Mathf.Clamp(extentAddSpeed - 20f*Time.deltaTime, 0.8f, 20f);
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
