/*
 * Fires rounds of bullet walls and, after the first few rounds, sways up and down between them.
 * shot waits shotInterval, then fires burst volleys ROF seconds apart. When the burst is done it
 * resets the timers, counts the round and schedules the next sway. moveAction runs every playing
 * frame and eases y across the current amplitude, switching direction with the round's parity.
 */
using UnityEngine;

public class skill04Wind : MonoBehaviour
{
    [Header("發射子彈")]
    public GameObject bullets;//子彈
    public float bulletSpeed = 2.6f;//子彈速度
    [Tooltip("rate of fire 射擊速率")]
    public float ROF = 0.1f;//發射子彈時間(每顆子彈與子彈之間)
    private float ROFpri = 0;//計時用
    public float shotInterval = 2f;//發射子彈
    [Tooltip("number-round burst 多點發放")]
    public int burst = 5;//每輪與每輪之間有時間差
    private float shotIntervalpri = 0;//計時用
    private int burstpri = 0;
    private int rounds = 0;
    private float angleYpri = 0f;
    private bool movePositive=true;
    private Vector3 originalPos;
    private GameObject clone;

    [Header("移動")]
    public int startRounds = 2;
    public float moveSpeed = 0.02f;
    [Tooltip("振幅")]
    private float amplitude = 0.2f;
    private float moveDuration=10f;
    private float moveStartTime = 0;

    // Use this for initialization
    void Start()
    {
        originalPos = transform.position;
        moveStartTime = Time.time;
        // Each sway lasts as long as one burst: 0.1 × 5 = 0.5 s with the defaults.
        moveDuration = ROF * burst;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            shot();
            moveAction();
        }

    }
    void shot()
    {
        shotIntervalpri += Time.deltaTime;

        if (shotIntervalpri >= shotInterval)
        {
            // ROFpri counts only after the wait is over, so the first volley of a burst comes ROF
            // seconds after it.
            ROFpri += Time.deltaTime;

            if (ROFpri >= ROF && burstpri < burst)
            {
                float intervalY = 2.4f;
                Vector3 position = transform.position;
                // Even rounds fire 3 bullets at y offsets -2.4, 0 and +2.4; odd rounds fire 4 at
                // -3.6, -1.2, 1.2 and 3.6. All spawn 1.5 units left of this object with rotation
                // 0.
                if ((rounds % 2) == 0)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        clone = objPool.GetInstance().GetObj(bullets, new Vector3(position.x-1.5f, position.y + (intervalY * (i - 1)), 0), Quaternion.Euler(0, 0, 0));
                        clone.AddComponent<forwardMove>().moveSpeed = bulletSpeed;

                    }
                }
                else if ((rounds % 2) == 1)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        clone = objPool.GetInstance().GetObj(bullets, new Vector3(position.x-1.5f, position.y + (intervalY * (i - 1.5f)), 0), Quaternion.Euler(0, 0, 0));
                        clone.AddComponent<forwardMove>().moveSpeed = bulletSpeed;

                    }
                }
                ROFpri = 0;
                burstpri++;
            }
            else if (burstpri >= burst)
            {
                // Reached on the frame after the last volley of a burst.
                ROFpri = 0;
                burstpri = 0;
                shotIntervalpri = 0;

                if ((rounds % 2) == 0)
                {
                    
                    // The next sway starts when the next round's wait ends, shotInterval from now.
                    moveStartTime = Time.time + shotInterval;
                }
                else if ((rounds % 2) == 1)
                {
                    moveStartTime = Time.time + shotInterval;
                }

                rounds++;
                // With startRounds 2, the sway first runs when rounds reaches 3, with amplitude
                // 0.3. Amplitude then grows 0.1 per round up to 0.9.
                if(rounds>startRounds)
                    amplitude = Mathf.Clamp(amplitude + 0.1f, 0, 0.9f);
            }
        }
    }

    void moveAction()
    {
        if ((rounds % 2) == 0 &&rounds>startRounds)
        {

            // Before moveStartTime the ratio is negative and SmoothStep clamps it, so the object
            // holds at -amplitude. It reaches +amplitude after moveDuration. y is set absolutely,
            // not relative to the start position, and z is forced to 0.
            float time = (Time.time - moveStartTime) / moveDuration;
            transform.position = new Vector3(
                transform.position.x,
                Mathf.SmoothStep(-amplitude, amplitude, time),
                0f);

        }
        else if ((rounds % 2) == 1&&rounds>startRounds)
        {
            // Odd rounds run from +amplitude to -amplitude, the reverse of even rounds.
            float time = (Time.time - moveStartTime) / moveDuration;
            transform.position = new Vector3(
                transform.position.x,
                Mathf.SmoothStep(amplitude, -amplitude, time),
                0f);
        }
    }
}
