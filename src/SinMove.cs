/*
 * Moves an object back and forth along its own up or right axis by adding radius·sin(angle) per
 * second while angle advances at curMoveSpeed degrees per second. It can speed up or slow down
 * during a time window.
 */
using UnityEngine;

public class SinMove : MonoBehaviour
{
    public enum Direction
    {
        right,
        up,
    }
    public Direction Dir = Direction.up;

    public float radius = 1f;
    /// <summary>
    /// The peak-to-peak swing is 2·radius·180/(π·speed). With 200 degrees per second and radius 1
    /// that is about 0.57 units.
    /// </summary>
    public float moveSpeed = 200f;              //sin函數角度增加量
    public float varietyEndTime = 99;      //加速、減速
    public float varietyStartTime;        //開始加速時間
    public float acceleration;
    public float initialAngle;
    private float angle;
    public bool suicide = true;

    float curLifeTime;
    private float curMoveSpeed = 1;
    private Vector3 moveDirection;

    void Start()
    {
        curMoveSpeed = moveSpeed;
        angle = initialAngle;
        switch (Dir)
        {
            case Direction.right:
                moveDirection = transform.right;
                break;
            case Direction.up:
                moveDirection = transform.up;
                break;
        }

    }

    private void OnEnable()
    {
        curMoveSpeed = moveSpeed;
        angle = initialAngle;
        curLifeTime = 0;
    }

    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            curLifeTime += Time.deltaTime;
            move();
            accelerate();

        }
    }

    private void move()
    {

        // Reads the live transform axis each frame, so rotating the object turns the axis of
        // oscillation.
        if (Dir == Direction.up)
        {
            transform.position += transform.up.normalized * radius * Mathf.Sin(angle * Mathf.Deg2Rad) * Time.deltaTime;
        }
        else
        {
            transform.position += transform.right.normalized * radius * Mathf.Sin(angle * Mathf.Deg2Rad) * Time.deltaTime;
        }
        angle += curMoveSpeed * Time.deltaTime;
    }


    private void accelerate()
    {
        // Inside the exclusive window, acceleration changes the angular speed, which shortens or
        // lengthens the waves. A negative value slows it.
        if (curLifeTime > varietyStartTime && curLifeTime < varietyEndTime)
        {
            curMoveSpeed += acceleration * Time.deltaTime;
        }
    }

    private void OnDisable()
    {
        // With suicide off, the component survives disabling, for pooled objects that are reused.
        if (suicide)
            Destroy(this);
    }
}
