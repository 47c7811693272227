/*
 * Runs a dash-and-return by time since the object was enabled. Until stopTiming it moves along its
 * local right at moveSpeed. It then slows by moveSpeed per second down to zero. From
 * turnBackTiming it detaches from its parent and moves backwards, speeding up by moveSpeed per
 * second for accDuration, then keeps that speed.
 */
using UnityEngine;

public class S6skill09Tail : MonoBehaviour
{
    public float moveSpeed = 2f;
    private float moveSpeedcur = 2f;
    public float stopTiming = 0.5f;
    public float turnBackTiming = 4f;
    [Tooltip("加速持續時間多久")]
    public float accDuration=1f;
    private float startTiming;
    // Use this for initialization
    void Start()
    {
        startTiming = Time.time;
        moveSpeedcur = moveSpeed;
    }

    private void OnEnable()
    {
        startTiming = Time.time;
        moveSpeedcur = moveSpeed;
    }

    private void OnDisable()
    {
        // Removes only this component, so the object keeps no tail behaviour after being disabled.
        Destroy(this);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            skill09();
        }

    }

    void skill09()
    {

        // Defaults: at 2 units/s until 0.5 s, then slows to 0 by 1.5 s and rests. It accelerates
        // backwards from 4 s to reach 2 units/s at 5 s.
        if (Time.time - startTiming > turnBackTiming + accDuration)
            transform.position -= transform.right * moveSpeedcur * Time.deltaTime;
        else if (Time.time - startTiming > turnBackTiming)
        {
            transform.position -= transform.right * moveSpeedcur * Time.deltaTime;
            moveSpeedcur += moveSpeed * Time.deltaTime;
            if (transform.parent)
            {
                // Once detached, the return path no longer follows the parent's movement.
                transform.parent = null;
            }
            
            
        }
        else if (Time.time - startTiming > stopTiming)
        {
            transform.position += transform.right * moveSpeedcur * Time.deltaTime;
            moveSpeedcur = Mathf.Clamp(moveSpeedcur - moveSpeed * Time.deltaTime, 0, 100);
        }
        else if (Time.time - startTiming < stopTiming)
            transform.position += transform.right * moveSpeed * Time.deltaTime;
    }

    void skill09_2()
    {

    }
}
