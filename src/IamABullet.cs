/*
 * On touching an object tagged ClearWall, this plays the shared death animation and returns itself
 * to the object pool.
 */
using UnityEngine;

public class IamABullet : MonoBehaviour {

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.tag == "ClearWall")
        {

            GameFunction.Instance.DeadAnime(gameObject, 0.6f);
            objPool.GetInstance().RecycleObj(gameObject);

        }


    }



}
