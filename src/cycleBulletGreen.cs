/*
 * Moves a bullet along its local right axis, at the speed carried in its spawn z when that is
 * nonzero (z is then cleared) or 2.5 otherwise. It is destroyed beyond x ±6 or y ±4, a check that
 * runs even while the game is not playing, or on touching a ClearWall.
 */
using UnityEngine;

public class cycleBulletGreen : MonoBehaviour {
    public float speed;
	// Use this for initialization
	void Start () {
		if(transform.position.z == 0)
        {
            speed = 2.5F;
        }
        else
        {
            speed = transform.position.z;

            transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        }
    }
	
	// Update is called once per frame
	void Update () {
		if(GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            //物件本身位置、朝向 來進行移動
            transform.position += transform.right.normalized * speed * Time.deltaTime;
        }

        //移動者離開平面則刪除
        if (transform.position.x > 6 || transform.position.x < -6)
        {
            Destroy(gameObject);
        }

        if (transform.position.y > 4 || transform.position.y < -4)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        //若碰觸到清除牆則消失
        if (col.tag == "ClearWall")
        {
            GameFunction.Instance.DeadAnime(gameObject, 0.6F);

            Destroy(gameObject);
        }
    }
}
