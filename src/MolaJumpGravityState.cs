/*
 * Platform mode driven by Rigidbody2D gravity. Up jumps at 4 units per second upward, and falling
 * below groundY snaps the body back and turns gravity off. Down on the ground crouches 0.35 lower,
 * which also stops orange shots. At full speed, Left and Right steer OBAngle, the orange bullet
 * direction, and Down steers it only in flight. Unlike the other modes, it sets the HP bar alpha
 * itself.
 */
using UnityEngine;

public class MolaJumpGravityState : BaseState
{
    float speed = 0.1f;
    bool isGround = true;
    float groundY = -2.5f;
    float angle = 90;
    float OBAngle = 0f;
    float bubbleSoundTime = 0f;
    float pressTime = 0f;
    bool pressing = false;
    public override void doSomthing(GameObject gobj)
    {
        // Either key jumps from the ground; pressing holds off the next jump until both are let go.
        if ((Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W)) && isGround && !pressing)
        {
            pressing = true;
            isGround = false;
            // A jump from a crouch stands up first, so the landing check below does not catch it.
            gobj.GetComponent<Animator>().SetBool("OrangeDown", false);
            // The jump starts from exactly groundY, even when crouching, and keeps the current
            // horizontal velocity.
            gobj.transform.position = new Vector3(gobj.transform.position.x, groundY, 0);
            gobj.GetComponent<Rigidbody2D>().gravityScale = 1f;
            gobj.GetComponent<Rigidbody2D>().velocity = new Vector2(gobj.GetComponent<Rigidbody2D>().velocity.x, 4.0f);
        }
        else if (!Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.W))
        {
            pressing = false;
        }
        // Only dropping below groundY counts as landing; the body is then held at groundY with
        // gravity off.
        if (gobj.transform.position.y < groundY)
        {
            isGround = true;
            gobj.transform.position = new Vector3(gobj.transform.position.x, groundY, 0);
            gobj.GetComponent<Rigidbody2D>().gravityScale = 0;
        }

        if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            if (isGround)
            {
                gobj.GetComponent<Animator>().SetBool("OrangeDown", true);
                // Crouching puts y at -2.85, below groundY. The landing check therefore snaps it
                // back each frame, and this line lowers it again while Down is held.
                gobj.transform.position = new Vector3(gobj.transform.position.x, groundY - 0.35f, 0);
            }
            if (speed == MolaControl.Instance.MolaMoveSpeed_high && !isGround)
            {
                // MoveTowardsAngle takes the shorter way at 300 degrees per second. From 0 it goes
                // through -90 to 270 in 0.3 s, and from 0 to 180 it takes 0.6 s.
                OBAngle = Mathf.MoveTowardsAngle(OBAngle, 270, Time.deltaTime * 300);
            }
        }
        else if(isGround && (Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.S)))
        {
            gobj.GetComponent<Animator>().SetBool("OrangeDown", false);
            gobj.transform.position = new Vector3(gobj.transform.position.x, groundY, 0);
        }

        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            gobj.transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
            if (speed == MolaControl.Instance.MolaMoveSpeed_high)
            {
                OBAngle = Mathf.MoveTowardsAngle(OBAngle, 0, Time.deltaTime * 300);
            }
        }
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            gobj.transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
            if (speed == MolaControl.Instance.MolaMoveSpeed_high)
            {
                OBAngle = Mathf.MoveTowardsAngle(OBAngle, 180, Time.deltaTime * 300);
            }
        }
        // Bounds here are ±5.4 by ±3.6, wider in x than in the other modes.
        gobj.transform.position = new Vector3(Mathf.Clamp(gobj.transform.position.x, -5.4f, 5.4f), Mathf.Clamp(gobj.transform.position.y, -3.6f, 3.6f), 0);
        
        //Low speed
        if (Input.GetKey(KeyCode.LeftShift))
        {
            speed = MolaControl.Instance.MolaMoveSpeed_low;
            GameFunction.Instance.FadeInOut(MolaControl.Instance.checkPoint, 6.25f);
            // With LeftShift both bar alphas rise 0.1 per frame; otherwise they fall 0.1, always
            // staying between 0 and 0.5.
            MolaControl.Instance.HpbarColora = Mathf.Clamp(MolaControl.Instance.HpbarColora + 0.1f, 0, 0.5f);
            MolaControl.Instance.MpbarColora = Mathf.Clamp(MolaControl.Instance.MpbarColora + 0.1f, 0, 0.5f);
        }
        else
        {
            GameFunction.Instance.FadeInOut(MolaControl.Instance.checkPoint, -6.25f);
            speed = MolaControl.Instance.MolaMoveSpeed_high;
            MolaControl.Instance.HpbarColora = Mathf.Clamp(MolaControl.Instance.HpbarColora - 0.1f, 0, 0.5f);
            MolaControl.Instance.MpbarColora = Mathf.Clamp(MolaControl.Instance.MpbarColora - 0.1f, 0, 0.5f);
        }
        // Because of this extra step, the MP alpha without LeftShift stays where it is when at or
        // above 0.1 and climbs to 0.1 from below; with LeftShift it rises 0.2 per frame.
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
            // No orange shots fire while the crouch flag OrangeDown is set.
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
            // Same cost and limits as the other modes: one MP point and less than 2 s of
            // invulnerability left, then 4 s of invulnerability.
            if (MolaControl.Instance.MolaMp >= 1 && MolaControl.Instance.superTime < 2)
            {
                MolaControl.Instance.MolaMp -= 1;
                MolaControl.Instance.superMolaTime(4f);
                MolaControl.Instance.OrangeBomb();
            }
        }


    }
}
