/*
 * Runs a repeating boss attack timed by loopTime[0]. For the first 2 s, cautionTip follows the
 * player's x and the eruption point is set under the player. From 3 to 7 s the cameraShake object
 * jitters and bullets burst from that point at angles near 90°. From 7 to 12 s the camera is
 * recentred, PS_waterUpper emission stops and PS_waterBallFall is shown, and past 12 s the timer
 * restarts. Rain, paced by loopTime[1], begins after the first eruption ends and keeps falling
 * through every later cycle because isShot[1] is never cleared.
 */
using UnityEngine;

public class S5BossSkill04Shoter : MonoBehaviour
{
    public GameObject cautionTip;
    public GameObject cameraShake;
    public GameObject PS_waterUpper;
    public GameObject PS_waterBallFall;
    /// <summary>
    /// Slots 0 and 1 are rain bullets; slot 2 is the eruption bullet.
    /// </summary>
    public GameObject[] bullet = new GameObject[3];    

    private GameObject[] clone = new GameObject[3];
    private float[] loopTime = new float[3];
    /// <summary>
    /// isShot[0] marks an eruption in progress; isShot[1] switches rain on.
    /// </summary>
    private bool[] isShot = new bool[2];
    private Vector3 shotPos;
    private GameObject target;

    void Start()
    {
        // The player is looked up by name once. If it is absent, target stays null and reading its
        // position in Update throws.
        target = GameObject.Find("MolaPlayer");
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            loopTime[0] += Time.deltaTime;
            loopTime[1] += Time.deltaTime;
            // Between 2 and 3 s no branch runs, so the marker stays where it last was and shotPos
            // is frozen for the eruption.
            if (loopTime[0] < 2)
            {
                //1.顯示提示
                cautionTip.SetActive(true);
                cautionTip.transform.position = new Vector3(target.transform.position.x, -3.1f, 0);
               
                //噴水點
                shotPos = new Vector3(target.transform.position.x, -4f, 0);
                PS_waterUpper.transform.position = shotPos + new Vector3(0, .5f, 0);

            }
            else if (loopTime[0] > 3 && loopTime[0] < 7)
            {//2.射出子彈
                // Re-rolled every frame while erupting. It is centred again in the 7-12 s branch once
                // the eruption ends.
                CameraShake(.05f);

                //2-1.2.爆炸
                clone[0] = objPool.GetInstance().GetObj(bullet[2], shotPos, Quaternion.Euler(0, 0, Random.Range(80f, 100f)));
                // One fast bullet per frame, so the count depends on frame rate: about 240 over 4
                // s at 60 fps.
                forwardMove move = clone[0].AddComponent<forwardMove>();
                move.moveSpeed = Random.Range(6f, 7f);
                move.acceleration = 0.2f;

                loopTime[2] += Time.deltaTime;
                // A slower, wider spray adds one bullet about every 0.1 s.
                if (loopTime[2] > 0.1f)
                { 
                    //無子彈可能造成新增異常
                    clone[0] = objPool.GetInstance().GetObj(bullet[2], shotPos, Quaternion.Euler(0, 0, Random.Range(40f, 140f)));
                    clone[0].AddComponent<forwardMove>().moveSpeed = Random.Range(.8f, 2f);
                    loopTime[2] = 0;
                }
                
                

                // Runs once per eruption: hides the marker, starts the particle emission and plays
                // the blast sound.
                if (!isShot[0])
                {
                    cautionTip.SetActive(false);
                    var em1 = PS_waterUpper.GetComponent<ParticleSystem>().emission;
                    em1.enabled = true;
                    isShot[0] = true;
                    SourceFunction.Instance.BossDeadBombSound();
                }
                
            }
            else if (loopTime[0] > 7 && loopTime[0] < 12)
            {                                
                cameraShake.transform.localPosition = new Vector3(0f, 0f, -10f);
                // Gated on isShot[0] so this switch-over runs once per cycle.
                if (isShot[0])
                {
                    isShot[1] = true;
                    var em1 = PS_waterUpper.GetComponent<ParticleSystem>().emission;
                    em1.enabled = false;
                    PS_waterBallFall.SetActive(true);
                    isShot[0] = false;
                }
            }
            else if (loopTime[0] > 12)
            {                
                loopTime[0] = 0;
            }

            //3.雨
            if (isShot[1] && loopTime[1] > 0.15f)
            {
                Vector3 spPos;
                // Two passes of three bullets give six per batch: four of bullet[0] and two faster
                // bullet[1].
                for (int i = 0; i < 2; i++)
                {
                    spPos = new Vector3(Random.Range(-5.5f, 5.5f), 3.9f, 0);
                    clone[1] = objPool.GetInstance().GetObj(bullet[0], spPos, Quaternion.Euler(0, 0, 270));
                    forwardMove move = clone[1].AddComponent<forwardMove>();
                    move.moveSpeed = Random.Range(2f, 3f);
                    move.varietyEndTime = 5.5f;
                    move.acceleration = 0.9f;

                    spPos = new Vector3(Random.Range(-5.5f, 5.5f), 3.9f, 0);
                    clone[1] = objPool.GetInstance().GetObj(bullet[0], spPos, Quaternion.Euler(0, 0, 270));
                    move = clone[1].AddComponent<forwardMove>();
                    move.moveSpeed = Random.Range(2f, 3f);
                    move.varietyEndTime = 5.5f;
                    move.acceleration = 0.9f;

                    spPos = new Vector3(Random.Range(-5.5f, 5.5f), 3.9f, 0);
                    clone[1] = objPool.GetInstance().GetObj(bullet[1], spPos, Quaternion.Euler(0, 0, 270));
                    move = clone[1].AddComponent<forwardMove>();
                    move.moveSpeed = Random.Range(3f, 4f);
                    move.varietyEndTime = 5.5f;
                    move.acceleration = 0.9f;
                }
                SourceFunction.Instance.shotBulletsSound();
                loopTime[1] = 0;
            }

        }                
    }

    /// <summary>
    /// Offsets the camera holder by up to ±magnitude on x and y while keeping z at -10.
    /// </summary>
    void CameraShake(float magnitude)
    {        
        float fx = Random.Range(-1f, 1f) * magnitude;
        float fy = Random.Range(-1f, 1f) * magnitude;
        cameraShake.transform.localPosition = new Vector3(fx, fy, -10f);                
    }
}
