/*
 * Four frame-by-frame behaviours for a spinning sea-star enemy, each a BaseState whose doSomthing
 * is called with the enemy's GameObject once per update. Every variant spins the object at 200
 * degrees per second, moves it, and fires red bullets through the BulletsFunction singleton
 * whenever a clock crosses a fixed interval, playing a shot sound through SourceFunction each
 * time. The variants differ in how they move and in their firing rates. Fields such as angles,
 * move vectors and timers keep their values between calls, so any objects sharing one state
 * instance also share that progress.
 */
using UnityEngine;

public class SeaStarfsm : BaseState
{
    float angle;
    float bulletSpeed = 1f;
    public override void doSomthing (GameObject gobj)
    {
        gobj.transform.Rotate (Vector3.forward * 200f * Time.deltaTime);
        // Each frame closes 2% of the remaining gap to (2,0,0); starting from x=6 the first step
        // moves 0.08 units, and later steps get smaller.
        gobj.transform.position = Vector3.Lerp (gobj.transform.position, new Vector3 (2, 0, 0), 0.02f);

        // The remainder is below deltaTime only on the frame just after the stage clock passes a
        // multiple of 0.1. For example, at 0.305 with deltaTime 0.016 it fires, giving about ten
        // volleys per second.
        if (Stage2Chapter.Instance.S2gameTime % 0.1f <= Time.deltaTime)
        {
            bulletSpeed = Random.Range (1.0f, 1.5f);
            angle = Random.Range (0f, 360f);
            BulletsFunction.Instance.ShootAround (gobj.transform.position, BulletsFunction.Instance.forwardBullet_red [0], 4, bulletSpeed, angle);
            SourceFunction.Instance.shotBulletsSound ();
        }
    }
}

public class SeaStarfsm_1 : BaseState
{
    float bulletSpeed = 1f;
    float moveX = -0.2f;
    float moveY = 2f;
    float angle;
    bool checkPos;
    public override void doSomthing (GameObject gobj)
    {
        gobj.transform.Rotate (Vector3.forward * 200f * Time.deltaTime);
        // The direction is chosen once, from the first frame's height. At exactly y == 0 both
        // branches run, so the later one wins and the enemy heads slightly downward.
        if (!checkPos)
        {
            if (gobj.transform.position.y >= 0)
            {
                moveX = -3f;
                moveY = 0.3f;
                checkPos = true;
            }
            if (gobj.transform.position.y <= 0)
            {
                moveX = -3f;
                moveY = -0.3f;
                checkPos = true;
            }
        }
        gobj.transform.position += new Vector3 (moveX * Time.deltaTime, moveY * Time.deltaTime, 0);
        // Shooting stops once the enemy has drifted left past x = -5, although it keeps moving.
        if (Stage2Chapter.Instance.S2gameTime % 0.25f <= Time.deltaTime && gobj.transform.position.x > -5)
        {
            bulletSpeed = Random.Range (1.0f, 2f);
            angle = Random.Range (0f, 360f);
            BulletsFunction.Instance.ShootAround (gobj.transform.position, BulletsFunction.Instance.forwardBullet_red [0], 4, bulletSpeed, angle);
            SourceFunction.Instance.shotBulletsSound ();
        }
    }
}

public class SeaStarfsm_2 : BaseState
{
    float bulletSpeed = 1f;
    float moveX = -0.2f;
    float moveY = 2f;
    float angle;
    bool checkPos;
    public override void doSomthing (GameObject gobj)
    {
        gobj.transform.Rotate (Vector3.forward * 200f * Time.deltaTime);
        if (!checkPos)
        {
            // This variant heads vertically toward the far side of y = 0 at 4 units per second. At
            // exactly y == 0 the second branch wins and it heads up.
            if (gobj.transform.position.y >= 0)
            {
                moveX = -0.5f;
                moveY = -4f;
                checkPos = true;
            }

            if (gobj.transform.position.y <= 0)
            {
                moveX = -0.5f;
                moveY = 4f;
                checkPos = true;
            }
        }
        gobj.transform.position += new Vector3 (moveX * Time.deltaTime, moveY * Time.deltaTime, 0);
        if (Stage2Chapter.Instance.S2gameTime % 0.25f <= Time.deltaTime)
        {
            bulletSpeed = Random.Range (1.0f, 1.5f);
            angle = Random.Range (0f, 360f);
            BulletsFunction.Instance.ShootAround (gobj.transform.position, BulletsFunction.Instance.forwardBullet_red [0], 4, bulletSpeed, angle);
            SourceFunction.Instance.shotBulletsSound ();
        }
    }
}

public class SeaStarfsm_3 : BaseState
{
    float[] angle = new float[]{ 45, 0 };
    float bulletSpeed = 4f;
    /// <summary>
    /// This is the variant's own clock, starting at 0 on the first call rather than following the
    /// stage clock, so the timings below are measured from when this state begins running.
    /// </summary>
    float time;
    public override void doSomthing (GameObject gobj)
    {
        gobj.transform.Rotate (Vector3.forward * 200f * Time.deltaTime);
        gobj.transform.position = Vector3.Lerp (gobj.transform.position, new Vector3 (0, 0, 0), 0.02f);
        time += Time.deltaTime;
        // From 2 to 14 seconds the start angle grows by 4 on each volley, about ten per second,
        // giving a spiral. At exactly 14 neither branch fires because both bounds are strict.
        if (time > 2f && time % 0.1f <= Time.deltaTime && time < 14)
        {
            angle [0] += 4;
            BulletsFunction.Instance.ShootAround (gobj.transform.position, BulletsFunction.Instance.forwardBullet_red [0], 4, bulletSpeed, angle [0]);
            SourceFunction.Instance.shotBulletsSound ();
        }
        else if (time > 14f && time % 0.1f <= Time.deltaTime && time < 19)
        {
            angle [0] -= 4;
            BulletsFunction.Instance.ShootAround (gobj.transform.position, BulletsFunction.Instance.forwardBullet_red [0], 4, bulletSpeed, angle [0]);
            SourceFunction.Instance.shotBulletsSound ();
        }
        // From 8.5 to 19 seconds, yellow bullets are added every 0.2 seconds at a random angle
        // with speed 4 - 2.2 = 1.8. This is independent of the red spiral above.
        if (time > 8.5f && time % 0.2f <= Time.deltaTime && time < 19)
        {
            angle [1] = Random.Range (0f, 360f);
            BulletsFunction.Instance.ShootAround (gobj.transform.position, BulletsFunction.Instance.forwardBullet_yellow [0], 1, bulletSpeed-2.2f, angle [1]);
            SourceFunction.Instance.shotBulletsSound ();
        }
    }
}
