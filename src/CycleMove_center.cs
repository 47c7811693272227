/*
 * Places an object directly on an ellipse around the point where it started and moves it around at
 * angleIncrease degrees per second. The sprite's x scale is mirrored by angle as in CycleMove. The
 * object is destroyed after lifeTime seconds of playing time. Unlike CycleMove, the radii here are
 * distances from the center.
 */
using UnityEngine;

public class CycleMove_center : MonoBehaviour
{
    public float angleIncrease = 1f;
    public float radiusX = 1f;
    public float radiusY = 1f;

    public float lifeTime = 99f;  

    public float angle;     //角度

    public bool turnAroundX;     //整個轉身
    public bool turnAroundY;     //整個倒立

    public float curLifeTime;   
    public Vector3 center;   

    void Start()
    {
        // The spawn position becomes the center, and the object jumps onto the ellipse at once.
        // For example, angle 0 with radiusX 2 puts it at center + (2, 0, 0).
        center = transform.position;
        transform.position = new Vector3(radiusX * Mathf.Cos(angle * Mathf.Deg2Rad),
                                         radiusY * Mathf.Sin(angle * Mathf.Deg2Rad),
                                         0) + center;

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
        // Sets the position absolutely each frame, so other movers' changes to position are
        // overwritten.
        transform.position = new Vector3(radiusX * Mathf.Cos(angle * Mathf.Deg2Rad),
                                         radiusY * Mathf.Sin(angle * Mathf.Deg2Rad),
                                         0) + center;

        // Keeps the angle in [0, 360) for Turn's 90 and 270 thresholds.
        angle = Mathf.Repeat(angle += angleIncrease * Time.deltaTime, 360);

    }


    private void Turn()
    {
        if (turnAroundX)
        {
            // Between 90 and 270 the scale x ends positive. Above 270 it ends negative. At or
            // below 90 it is unchanged.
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
        // Destroys the whole object once the accumulated playing time reaches lifeTime.
        if (curLifeTime >= lifeTime)
        {
            Destroy(gameObject);
        }
    }

    private void OnDisable()
    {
        Destroy(this);
    }
}
