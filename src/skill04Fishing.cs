/*
 * Runs a timed barrage while the game is playing. Every 0.1 s it spawns a laser at random x from
 * 2.5 to 6 near the top, rotated 265 to 275 degrees, and passes it readyTime and endTime. On a few
 * spawns it also launches a dash bullet with an explosion sound. It destroys itself after lifeTime
 * seconds.
 */
using UnityEngine;

public class skill04Fishing : MonoBehaviour
{
    public float readyTime = 1f;
    public float endTime = 2.5f;

    public GameObject laser;
    public GameObject dashBullet;

    float Timer;
    public float lifeTime = 4f;

    GameObject clone;

    float loopTime;
    int loopShot;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {

            Timer += Time.deltaTime;

            loopTime += Time.deltaTime;
            // The reset to 0 allows at most one laser per frame, so the default 4 s gives about 40
            // lasers at most.
            if (loopTime >= 0.1f)
            {
                float x = 0, z = 0;
                z = Random.Range(265f, 275f);
                x = Random.Range(2.5f, 6f);
                clone = objPool.GetInstance().GetObj(laser, new Vector3(x, 5.8f, 0), Quaternion.Euler(0, 0, z));
                clone.GetComponent<LaserAttack>().readyTime = readyTime;
                // The laser prefab needs a LaserAttack component; its timings come from this
                // spawner.
                clone.GetComponent<LaserAttack>().endTime = endTime;

                float posY = 6.2f;


                // loopShot starts at 0, so cases 5 to 8 are the sixth to ninth lasers. Each also
                // sends a dash bullet at that laser's x, alternating top (y near 6.2, rotation z)
                // and bottom (y near -6.2, rotation -z).
                switch (loopShot)
                {
                    case 5:
                        objPool.GetInstance().GetObj(dashBullet, new Vector3(x, posY + Random.Range(-0.1f, 0.1f), 0), Quaternion.Euler(0, 0, z));
                        SourceFunction.Instance.BossDeadBombSound();
                        break;

                    case 6:
                        objPool.GetInstance().GetObj(dashBullet, new Vector3(x, -posY + Random.Range(-0.1f, 0.1f), 0), Quaternion.Euler(0, 0, -z));
                        SourceFunction.Instance.BossDeadBombSound();
                        break;
                    case 7:
                        objPool.GetInstance().GetObj(dashBullet, new Vector3(x, posY + Random.Range(-0.1f, 0.1f), 0), Quaternion.Euler(0, 0, z));
                        SourceFunction.Instance.BossDeadBombSound();
                        break;
                    case 8:
                        objPool.GetInstance().GetObj(dashBullet, new Vector3(x, -posY + Random.Range(-0.1f, 0.1f), 0), Quaternion.Euler(0, 0, -z));
                        SourceFunction.Instance.BossDeadBombSound();
                        break;
                }
                loopShot++;
                loopTime = 0;
            }

            // Timer advances only while playing, so lifeTime counts playing time only.
            if (Timer >= lifeTime)
                Destroy(gameObject);
        }
    }
}
