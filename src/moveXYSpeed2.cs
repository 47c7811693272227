/*
 * Moves an object by X and Y speeds within a time window measured by Time.time from Start or the
 * latest enable. Each axis can accelerate in its own sub-window, either by scaling or by adding,
 * and acceleration only happens on frames where the object moves. The suicide mode decides whether
 * disabling removes the component or the whole object.
 */
using UnityEngine;

public class moveXYSpeed2 : MonoBehaviour
{
    public enum Suicide
    {
        script,
        gameObject,
        dont,
    }

    public Suicide suicide;
    /// <summary>
    /// True scales the speed by (1 + a·dt) each frame, which grows roughly exponentially. False
    /// adds a·dt.
    /// </summary>
    public bool acceleration;
    public float moveSpeedX;
    public float moveSpeedY;
    [Tooltip("移動持續時間")]
    public float moveDuration = 999;     //移動持續時間
    [Tooltip("X加速度")]
    public float accelerationX;          //X不想加速度可輸入0
    public float accelerationY;
    [Tooltip("X加速持續時間 不會超過移動持時間")]
    public float accXDuration = 999;           //X加速持續時間 不會超過移動持時間
    [Tooltip("Y加速持續時間 不會超過移動持時間")]
    public float accYDuration = 999;

    [Tooltip("X開始加速時間")]
    public float startAccXTime;
    [Tooltip("Y開始加速時間")]
    public float startAccYTime;
    [Tooltip("開始移動時間")]
    public float startMoveTime;
    private float moveSpeedXpri;
    private float moveSpeedYpri;
    /// <summary>
    /// Time.time keeps running while the game is not playing, so paused time uses up the delays and
    /// durations.
    /// </summary>
    private float startTime;

    void Start()
    {
        moveSpeedXpri = moveSpeedX;
        moveSpeedYpri = moveSpeedY;
        startTime = Time.time;
    }
	private void OnEnable()
	{
        moveSpeedXpri = moveSpeedX;
        moveSpeedYpri = moveSpeedY;
        startTime = Time.time;
    }

	void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // The start bound is inclusive and the end bound exclusive. For example, startMoveTime
            // 1 and moveDuration 2 move from 1 up to but not including 3 seconds.
            if (Time.time - startTime >= startMoveTime && Time.time - startTime < startMoveTime + moveDuration)          //開始移動時間
            {
                transform.position += new Vector3(moveSpeedXpri * Time.deltaTime, moveSpeedYpri * Time.deltaTime, 0);


                if (acceleration)           //加速減速
                {
                    // Because these checks sit inside the move window, no acceleration happens
                    // outside it. A zero rate skips the step.
                    if (Time.time - startTime >= startAccXTime && Time.time - startTime < startAccXTime + accXDuration && accelerationX != 0)      //開始加速時間和加速持續時間
                    {
                        // A zero speed stays zero under scaling, and a negative rate shrinks it.
                        // For example, speed 2 with rate 0.5 and dt 0.02 becomes 2.02.
                        moveSpeedXpri *= 1 + accelerationX * Time.deltaTime;
                    }

                    if (Time.time - startTime >= startAccYTime && Time.time - startTime < startAccYTime + accYDuration && accelerationY != 0)
                    {
                        moveSpeedYpri *= 1 + accelerationY * Time.deltaTime;
                    }
                }
                else if (!acceleration)
                {
                    if (Time.time - startTime >= startAccXTime && Time.time - startTime < startAccXTime + accXDuration && accelerationX != 0)      //開始加速時間和加速持續時間
                    {
                        // Linear change, for example speed 2 with rate 0.5 reaches 2.5 after one
                        // second of acceleration.
                        moveSpeedXpri += accelerationX * Time.deltaTime;
                    }

                    if (Time.time - startTime >= startAccYTime && Time.time - startTime < startAccYTime + accYDuration && accelerationY != 0)
                    {
                        moveSpeedYpri += accelerationY * Time.deltaTime;
                    }
                }

            }
        }
    }






    private void OnDisable()
    {
        // The dont mode leaves the component in place for pooled reuse, and OnEnable then restores
        // the starting speeds and the timer.
        switch (suicide)
        {
            case Suicide.script:
                Destroy(this);
                break;
            case Suicide.gameObject:
                Destroy(gameObject);
                break;
            default:
                break;
        }
    }
}
