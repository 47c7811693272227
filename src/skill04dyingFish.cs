/*
 * When it touches a collider with one of four given names, it fires bulletAmount pooled
 * forwardMove bullets around shotAngle. It then plays the death animation and sound and destroys
 * itself.
 */
using UnityEngine;

public class skill04dyingFish : MonoBehaviour
{
    public int bulletAmount = 5;
    public GameObject bullet;
    public float bulletSpeed = -1f;
    public float shotAngle = 180f;
    private GameObject clone;
    public float randAngleWidth = 5f;



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerStay2D(Collider2D col)
    {
        //如果碰到刺龍王的後方子彈及刺龍王時
        if (col.name == "line" || col.name == "skill04BossDashBullet02" || col.name == "S6boss" || col.name == "skill04BossDash02")
        {
            //發射子彈
            for (int i = 0; i < bulletAmount; i++)
            {
                // Each bullet gets a random offset within ±randAngleWidth degrees and a speed of 1
                // to 2 times bulletSpeed.
                clone = objPool.GetInstance().GetObj(bullet, transform.position, Quaternion.Euler(0, 0, shotAngle + Random.Range(-randAngleWidth, randAngleWidth)));
                clone.AddComponent<forwardMove>().moveSpeed = bulletSpeed * Random.Range(1f, 2f);
            }
            // Clamp(0.4, 1, 10) always yields 1, because 0.4 is below the minimum of 1.
            GameFunction.Instance.DeadAnime(transform.gameObject, Mathf.Clamp(0.4f, 1f, 10f));
            SourceFunction.Instance.EnemyDeadSound();
            Destroy(gameObject);
        }
    }
}
