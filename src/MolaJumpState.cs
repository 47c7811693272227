/*
 * Scripted jump mode with no physics. While airborne, an angle advances each frame and the player
 * rises or falls by the sine of that angle, so the climb slows at the top and the fall speeds up.
 * A tap of Up gives a short hop; holding it past 0.15 s during the rise switches to a higher arc
 * with a slow top. Down in the air starts a fast drop that ends in a forced final bounce, and Down
 * on the ground crouches. Movement, shooting and the special work as in the other modes, but the
 * special is also blocked while talking.
 */
using UnityEngine;

public class MolaJumpState : BaseState
{
    float speed = 0.1f;
    bool isGround = true;
    float groundY = -2.5f;
    float angle = 90;
    float OBAngle = 0f;
    float bubbleSoundTime = 0f;
    float pressTime = 0f;
    bool pressing = false;
    /// <summary>
    /// Set by Down in the air; while true, the drop overrides both jump arcs.
    /// </summary>
    bool down = false;
    public override void doSomthing(GameObject gobj)
    {
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
        {
            // Hold time only counts during the rising half of the arc, before angle reaches 180.
            if (angle < 180)
            {
                pressTime += Time.deltaTime;
            }
            if (isGround == true)
            {
                gobj.GetComponent<Animator>().SetBool("OrangeDown", false);
                gobj.transform.position = new Vector3(gobj.transform.position.x, groundY, 0);
                isGround = false;
                pressing = true;
            }
        }
        if(Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.W))
        {
            // Letting go within 0.15 s commits to the short hop. After that, pressing stays true
            // and the high arc continues even with Up released.
            if (!isGround && pressTime < .15f)
            {
                
                pressing = false;
                
            }
        }

        if (!isGround)
        {
            if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
            {
                if (gobj.transform.position.y > groundY)
                {
                    down = true;
                }
            }
            if (down)
            {
                // The drop falls 21 units per second with particle emission at 34 per second; from
                // y 0 it reaches groundY in about 0.12 s.
                gobj.transform.position += new Vector3(0, -21 * Time.deltaTime, 0);
                var emissionModule = gobj.GetComponent<ParticleSystem>().emission;
                emissionModule.enabled = true;
                emissionModule.rateOverTime = 34;
                if (gobj.transform.position.y <= groundY)
                {
                    gobj.transform.position = new Vector3(gobj.transform.position.x, groundY, 0);
                    // Angle 260 enters the high arc near the end of its fall. pressTime 5 with
                    // pressing true forces the high-arc branch, giving the closing bounce while
                    // emission eases to 10.
                    angle = 260;
                    pressTime = 5;
                    pressing = true;
                    down = false;
                    emissionModule.rateOverTime = 10f;
                }
            }
            else if (pressing && pressTime > 0.15f)
            {
                // High arc: from 90 to 180 at 67.5 degrees per second takes about 1.33 s, then 180
                // to 270 takes 0.5 s. Finally, 270 to 470 takes about 0.33 s with a smaller 2.4
                // amplitude, a brief dip and rebound before landing.
                if (angle >= 90 && angle < 180)
                {
                    angle += 67.5f * Time.deltaTime;
                    gobj.transform.position += new Vector3(0, Mathf.Sin(angle * Mathf.Deg2Rad) * 9 * Time.deltaTime, 0);
                }
                else if (angle >= 180 && angle < 270)
                {
                    angle += 90f / 0.5f * Time.deltaTime;
                    gobj.transform.position += new Vector3(0, Mathf.Sin(angle * Mathf.Deg2Rad) * 9 * Time.deltaTime, 0);
                }
                else if (angle >= 270 && angle < 470)
                {
                    angle += 90f / 0.15f * Time.deltaTime;
                    gobj.transform.position += new Vector3(0, Mathf.Sin(angle * Mathf.Deg2Rad) * 2.4f * Time.deltaTime, 0);
                }
                else
                {
                    // Landing resets angle, hold time and isGround, and turns the particle
                    // emission off.
                    gobj.transform.position = new Vector3(gobj.transform.position.x, groundY, 0);
                    angle = 90;
                    pressTime = 0;
                    isGround = true;
                    var emissionModule = gobj.GetComponent<ParticleSystem>().emission;
                    emissionModule.enabled = false;
                }
            }
            else
            {
                if (angle >= 90 && angle < 270)
                {
                    // Short hop: 360 degrees per second is 2π radians per second. Rising from 90
                    // to 180 therefore climbs 9/2π, about 1.43 units, in 0.25 s, and the next 0.25
                    // s falls the same distance back.
                    angle += 90f / .25f * Time.deltaTime;
                    gobj.transform.position += new Vector3(0, Mathf.Sin(angle * Mathf.Deg2Rad) * 9 * Time.deltaTime, 0);
                }
                else if (angle >= 270 && angle < 510)
                {
                    // From 270 to 510 at 1100 degrees per second, about 0.22 s, the 1.8 amplitude
                    // gives a small dip and rebound before the snap to the ground.
                    angle += 1100f * Time.deltaTime;
                    gobj.transform.position += new Vector3(0, Mathf.Sin(angle * Mathf.Deg2Rad) * 1.8f * Time.deltaTime, 0);
                }
                else
                {
                    gobj.transform.position = new Vector3(gobj.transform.position.x, groundY, 0);
                    angle = 90;
                    pressTime = 0;
                    isGround = true;
                }
            }
            
        }
        else if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            gobj.GetComponent<Animator>().SetBool("OrangeDown", true);
            gobj.transform.position = new Vector3(gobj.transform.position.x, groundY - 0.35f, 0);
        }
        else if(Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.S))
        {
            gobj.GetComponent<Animator>().SetBool("OrangeDown", false);
            gobj.transform.position = new Vector3(gobj.transform.position.x, groundY, 0);
        }

        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            gobj.transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
        }
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            gobj.transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
        }
        gobj.transform.position = new Vector3(Mathf.Clamp(gobj.transform.position.x, -5.3f, 5.3f), Mathf.Clamp(gobj.transform.position.y, -3f, 3f), 0);

        //Low speed
        if (Input.GetKey(KeyCode.LeftShift))
        {
            speed = MolaControl.Instance.MolaMoveSpeed_low;
            GameFunction.Instance.FadeInOut(MolaControl.Instance.checkPoint, 6.25f);
        }
        else
        {
            GameFunction.Instance.FadeInOut(MolaControl.Instance.checkPoint, -6.25f);
            speed = MolaControl.Instance.MolaMoveSpeed_high;
        }
        MolaControl.Instance.MpbarColora = Mathf.Clamp(MolaControl.Instance.MpbarColora + 0.1f, 0, 0.5f);
        //射擊狀態控制
        if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Mouse0))
        {
            if (!MolaControl.Instance.isShoting)
            {
                MolaControl.Instance.isShoting = true;
            }
            else
            {
                MolaControl.Instance.isShoting = false;
                bubbleSoundTime = 0;
            }
        }
        if (MolaControl.Instance.isShoting)
        {
            bubbleSoundTime += Time.deltaTime;

            if (bubbleSoundTime % MolaControl.Instance.shotSpeed <= Time.deltaTime)
            {
                MolaControl.Instance.shotBubbleBullet();
            }
            if (bubbleSoundTime % MolaControl.Instance.shotSpeed_Orange <= Time.deltaTime && !gobj.GetComponent<Animator>().GetBool("OrangeDown"))
            {
                
                MolaControl.Instance.shotOrangeBullet(OBAngle);
            }

            if (bubbleSoundTime % .15f <= Time.deltaTime)
            {
                SourceFunction.Instance.shotBubbleSound();
            }
        }
        //大招
        if (Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.Mouse1))
        {
            // Unlike the other modes, this also requires the talking flag to be off.
            if (MolaControl.Instance.MolaMp >= 1 && !GameFunction.Instance.talking && MolaControl.Instance.superTime < 2)
            {
                MolaControl.Instance.MolaMp -= 1;
                MolaControl.Instance.superMolaTime(4f);
                MolaControl.Instance.OrangeBomb();
            }
        }

    }
}
