/*
 * Flying mode with horizontal movement only. Each frame it moves and clamps the player, applies
 * the LeftShift slow speed and checkPoint fade, toggles continuous fire, and triggers the special.
 * OBAngle stays 0 here, so orange bullets always head right.
 */
using UnityEngine;

public class MolaJumpDownState : BaseState
{
    float speed = 0.1f;
    float OBAngle = 0f;
    float bubbleSoundTime = 0f;

    public override void doSomthing(GameObject gobj)
    {
        // Movement uses the speed chosen on the previous frame; the first frame uses 0.1.
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            gobj.transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
        }
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            gobj.transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
        }
        gobj.transform.position = new Vector3(Mathf.Clamp(gobj.transform.position.x, -5.3f, 5.3f), Mathf.Clamp(gobj.transform.position.y, -8f, 10f), 0);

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

            // A shot fires when elapsed time has just passed a multiple of the interval, meaning
            // the remainder is within this frame's deltaTime. At 60 fps the 0.0165 s bubble
            // interval is shorter than a frame, so a bubble fires every frame, while a 0.08 s
            // orange interval fires about every fifth frame.
            if (bubbleSoundTime % MolaControl.Instance.shotSpeed <= Time.deltaTime)
            {
                MolaControl.Instance.shotBubbleBullet();
            }
            if (bubbleSoundTime % MolaControl.Instance.shotSpeed_Orange <= Time.deltaTime)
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
            // Needs a full MP point and less than 2 s of invulnerability left, so it is blocked
            // just after a hit or another special. It then grants 4 s of invulnerability.
            if (MolaControl.Instance.MolaMp >= 1 && MolaControl.Instance.superTime < 2)
            {
                MolaControl.Instance.MolaMp -= 1;
                MolaControl.Instance.superMolaTime(4f);
                MolaControl.Instance.OrangeBomb();
            }
        }
    }
}
