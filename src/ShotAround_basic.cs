/*
 * Fires volleys of bullet rings from this position: the first when play time reaches shotTime,
 * then one each shotInterval until shotTimes. Each volley holds bulletCount_perShot rings of
 * bulletAmount pooled bullets, which move through an added forwardMove at bulletMoveSpeed.
 */
using UnityEngine;

public class ShotAround_basic : MonoBehaviour {
    public float shotTime;
    public float shotInterval = 1f;
    public int shotTimes;
    public float bulletMoveSpeed = 1f;
    public int bulletAmount = 4;
    public int startAngle_perShot;
    public int bulletCount_perShot = 1;
    public float offsetAngle_perShot;
    public float acceleration_perShot;
    public GameObject bulletObj;
    public bool shotSound;

    GameObject clone;
    float curLifeTime;
    int shotCount;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            Shot();
            curLifeTime += Time.deltaTime;
        }
    }

    void Shot()
    {
        // The while loop fires every volley that has come due in a single frame.
        while (shotCount < shotTimes && curLifeTime >= shotTime + shotInterval * shotCount)
        {
            shotCount++;
            if (shotSound)
            {
                SourceFunction.Instance.shotBulletsSound();
            }
            for (int i = 0; i < bulletCount_perShot; i++){
                // Ring i is turned by offsetAngle_perShot·i and gets acceleration_perShot·i. With
                // 3 rings, offset 10 and acceleration 0.5, the rings start at +0, +10 and +20°,
                // with acceleration 0, 0.5 and 1.
                ShootAround(transform.position, bulletObj, bulletAmount, 1f, startAngle_perShot + offsetAngle_perShot * i, 0.4f, acceleration_perShot * i);
            }
        }
    }

    public void ShootAround(Vector3 startPos, GameObject bullet, int amount, float speed, float offsetAngle, float distance, float acceleration)
    {
        // With 4 bullets the spacing is 90°.
        float spaceAngle = 360f / amount;
        for (int i = 0; i < amount; i++)
        {
           clone = objPool.GetInstance().GetObj(bullet, startPos, Quaternion.Euler(0, 0, offsetAngle + spaceAngle * i));
           forwardMove mover = clone.AddComponent<forwardMove>();
           mover.moveSpeed = bulletMoveSpeed;
           mover.varietyEndTime = 99;
           mover.acceleration = acceleration;
        }
    }
}
