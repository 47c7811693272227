/*
 * Moves an object along a looping path by adding a velocity of (radiusX·cos angle, radiusY·sin
 * angle) each frame while turning the angle at angleIncrease degrees per second. It can widen or
 * speed up the loop during a time window and mirror its sprite as it turns. All timing counts only
 * frames where the game is playing.
 */
using UnityEngine;

public class CycleMove : MonoBehaviour
{
    public float angleIncrease = 1f;
    public float radiusX = 1f;
    public float radiusY = 1f;
    public float speed;            
    public float radiusXincrease;
    public float radiusYincrease;

    public float lifeTime = 99f; 
    public float endTime = 99f;  

    public float angle;     //角度
    public float startTime;     //開始時間

    public bool turnAroundX;     //整個轉身
    public bool turnAroundY;     //整個倒立

    private float curLifeTime;   


    void Start()
    {
    }


    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            CycleMoving();
            Turn();

            curLifeTime += Time.deltaTime;
            Dead();
        }

    }


    private void CycleMoving()
    {

        // The radii are speeds, not distances. For a steady circle, the loop radius is
        // radius·180/(π·angleIncrease); for example, radiusX 1 with angleIncrease 57.3 gives a
        // radius of about 1 unit.
        transform.position += new Vector3(radiusX * Mathf.Cos(angle * Mathf.Deg2Rad) * Time.deltaTime,
                                          radiusY * Mathf.Sin(angle * Mathf.Deg2Rad) * Time.deltaTime,
                                          0);
        // Wraps the angle into [0, 360) so the checks in Turn can compare against fixed
        // thresholds.
        angle = Mathf.Repeat(angle += angleIncrease * Time.deltaTime, 360);

        // Inside the inclusive start/end window, the turn rate and both radii grow by their rates
        // per second, which spirals or tightens the path.
        if (curLifeTime >= startTime && curLifeTime <= endTime)
        {
            angleIncrease += speed * Time.deltaTime;
            radiusX += radiusXincrease * Time.deltaTime;
            radiusY += radiusYincrease * Time.deltaTime;
        }
    }


    private void Turn()
    {
        // Below 90 degrees the scale is left alone. Between 90 and 270 a negative x scale is made
        // positive. Above 270 the first check flips it positive and the second flips it back
        // negative.
        if (turnAroundX)
        {
            if (angle > 90 && transform.localScale.x < 0)
            {
                transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
            }
            //反著
            if (angle > 270 && transform.localScale.x > 0)
            {
                transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
            }
        }      
    }


    private void Dead()
    {
        // curLifeTime counts only playing time, so pauses delay the destruction.
        if (curLifeTime >= lifeTime)
        {
            Destroy(gameObject);
        }
    }

    private void OnDisable()
    {
        // Disabling the object removes this motion component permanently.
        Destroy(this);
    }
}
