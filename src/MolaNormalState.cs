/*
 * Moves the player object with the arrow or WASD keys inside the play area and switches between
 * MolaControl's slow and fast speeds with Left Shift. It toggles bubble shooting with Z or keypad
 * 0, and one timer paces both the bullets and their sound.
 */
using UnityEngine;

public class MolaNormalState : BaseState
{
    float speed = 0.1f;
    float bubbleSoundTime=0;
    public override void doSomthing(GameObject gobj)
    {
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
        {
            gobj.transform.position += new Vector3(0, speed * Time.deltaTime,0);
        }

        if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            gobj.transform.position += new Vector3(0, -speed * Time.deltaTime, 0);
        }

        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            gobj.transform.position += new Vector3(speed * Time.deltaTime,0, 0);
        }

        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            gobj.transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
        }

        // Clamps x to [-5.3, 5.3] and y to [-3.5, 3.5], and forces z to 0.
        gobj.transform.position = new Vector3(Mathf.Clamp(gobj.transform.position.x, -5.3f, 5.3f), Mathf.Clamp(gobj.transform.position.y, -3.5f, 3.5f), 0);

        
        // The speed set here only affects movement from the next frame on.
        if (Input.GetKey(KeyCode.LeftShift))
        {
            speed = MolaControl.Instance.MolaMoveSpeed_low;
            GameFunction.Instance.FadeInOut(MolaControl.Instance.checkPoint, 25.0f/4);
            
        }
        else
        {
            GameFunction.Instance.FadeInOut(MolaControl.Instance.checkPoint, -25.0f/4);
            speed = MolaControl.Instance.MolaMoveSpeed_high;
            
        }

        if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Keypad0))
        {
            if (!MolaControl.Instance.isShoting)
            {
                MolaControl.Instance.isShoting = true;
            }
            else
            {
                MolaControl.Instance.isShoting = false;
                // Resetting the timer makes the next toggle-on fire on its first frame.
                bubbleSoundTime = 0;
            }
        }
        if (MolaControl.Instance.isShoting)
        {
            bubbleSoundTime += Time.deltaTime;
            // Fires when the timer has just passed a multiple of shotSpeed. For example, with
            // shotSpeed 0.2 and 0.016 s frames it fires on the first frame (0.016 % 0.2 <= 0.016)
            // and then about once every 0.2 s.
            if (bubbleSoundTime % MolaControl.Instance.shotSpeed <= Time.deltaTime)
            {
                MolaControl.Instance.shotBubbleBullet();
            }
            if(bubbleSoundTime%0.15f<=Time.deltaTime)
                SourceFunction.Instance.shotBubbleSound();
        }
    }
}
