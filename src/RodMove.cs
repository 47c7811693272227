/*
 * Moves an object that sweeps down from the top on a sine arc while scrolling sideways at the
 * stage background speed; once a Player stays in its trigger it holds the player 3.8 units below
 * itself and rises at 3.75 units per second. The integer part of spawn z picks the dip depth: 4
 * for mode 0, random 2 to 6 for mode 1, otherwise 0.
 */
using UnityEngine;

public class RodMove : MonoBehaviour {

    //物件X移動速度
    public float MoveXspeed;
    //物件y移動量
    public float MoveY;
    //角度y值
    public float angle;
    //沉浮幅度大小
    private float extent;
    private int mode;
    public bool moveUp;
    // Use this for initialization
    void Start () {

        MoveXspeed = Stage1Chapter.Instance.BGMoveSpeed;
        angle = 160;

        mode = (int) gameObject.transform.position.z;

        if (mode == 0)
        {
            extent = 4;
        }

        if (mode == 1)
        {
            extent = Random.Range(2F, 6F);
        }
    }
	
	// Update is called once per frame
	void Update () {
        if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            if (angle < 290 && !moveUp)
            {
                // Going from 160° to 290° takes about 1.4 s; with extent 4, y goes from about 8.4
                // down to 3 at 270° and back to about 3.2.
                angle += 93.75F * Time.deltaTime;

                MoveY = Mathf.Sin(angle * Mathf.Deg2Rad);

                gameObject.transform.position = new Vector3(transform.position.x, 7 + MoveY * extent, transform.position.z);
            }

            gameObject.transform.position += new Vector3(MoveXspeed * Time.deltaTime, 0);

            if (moveUp)
            {
                gameObject.transform.position += new Vector3(0, 3.75F * Time.deltaTime, 0);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        //若碰觸到清除牆則消失
        if (col.tag == "ClearWall")
        {
            GameFunction.Instance.DeadAnime(gameObject, 1);

            Destroy(gameObject);
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            moveUp = true;

            collision.transform.position = transform.position + new Vector3(0, -3.8F, 0);
        }
    }
}
