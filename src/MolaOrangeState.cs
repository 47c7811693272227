/*
 * Uses the same movement, play-area clamp, Shift speed switch and Z shooting toggle as the normal
 * state. It adds orange bullets paced by shotSpeed_Orange on the shared timer, a rising
 * MpbarColora, and an X or keypad 4 bomb that spends MP.
 */
using UnityEngine;

public class MolaOrangeState : BaseState
{
    /// <summary>
    /// Passed to each orange shot; nothing in this class changes it from 0.
    /// </summary>
    float OBAngle = 0;
    float speed = 0.1f;
    float bubbleSoundTime = 0;
    public override void doSomthing(GameObject gobj)
    {
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
        {
            gobj.transform.position += new Vector3(0, speed * Time.deltaTime, 0);
        }

        if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            gobj.transform.position += new Vector3(0, -speed * Time.deltaTime, 0);
        }

        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            gobj.transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
        }

        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            gobj.transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
        }

        gobj.transform.position = new Vector3(Mathf.Clamp(gobj.transform.position.x, -5.3f, 5.3f), Mathf.Clamp(gobj.transform.position.y, -3.5f, 3.5f), 0);



        if (Input.GetKey(KeyCode.LeftShift))
        {
            speed = MolaControl.Instance.MolaMoveSpeed_low;
            GameFunction.Instance.FadeInOut(MolaControl.Instance.checkPoint, 25.0f / 4);
        }
        else
        {
            GameFunction.Instance.FadeInOut(MolaControl.Instance.checkPoint, -25.0f / 4);
            speed = MolaControl.Instance.MolaMoveSpeed_high;
        }



        // Rises 0.1 per frame and is clamped to [0, 0.5], so starting from 0 it reaches 0.5 in
        // five frames and stays there while this state runs.
        MolaControl.Instance.MpbarColora += 0.1f;
        MolaControl.Instance.MpbarColora = Mathf.Clamp(MolaControl.Instance.MpbarColora, 0.0f, 0.5f);



        if (Input.GetKeyDown(KeyCode.Z) ||Input.GetKeyDown(KeyCode.Keypad0))
        {
            if (MolaControl.Instance.isShoting == false)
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

            // Uses its own period on the same timer, so bubbles and orange shots both fire on the
            // first frame after toggling on and then each at its own rate.
            if (bubbleSoundTime % MolaControl.Instance.shotSpeed_Orange <= Time.deltaTime)
            {
                MolaControl.Instance.shotOrangeBullet(OBAngle);
            }
            if (bubbleSoundTime % 0.15f <= Time.deltaTime)
                SourceFunction.Instance.shotBubbleSound();

        }
        if (Input.GetKeyDown(KeyCode.X) ||Input.GetKeyDown(KeyCode.Keypad4))
        {
            // The bomb is refused during dialogue or while superTime is 2 or more. Holding X does
            // nothing more, since only the key-down frame counts.
            if (MolaControl.Instance.MolaMp >= 1 && !GameFunction.Instance.talking && MolaControl.Instance.superTime<2)
            {
                MolaControl.Instance.MolaMp -= 1;
                MolaControl.Instance.superMolaTime(4);
                MolaControl.Instance.OrangeBomb();
            }
        }

    }
}
