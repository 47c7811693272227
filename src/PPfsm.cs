/*
 * A movement state that steers the object along a fixed curve and fires one aimed spread once it
 * drops below y = 0. Each call first moves the object and then checks whether it may fire. The
 * shoot flag limits each state instance to one volley of four blue bullets, at ±15 and ±30 degrees
 * around the line to the player.
 */
using UnityEngine;

public class PPfsm : BaseState
{

    private float moveAngle = 100;
    private float posX = 1;
    private float posY = 4;
    bool shoot;
    private float shotAngle;

    public override void doSomthing(GameObject gobj)
    {
        //移动
        moveAngle = Mathf.Clamp(moveAngle + 30 * Time.deltaTime, 100, 180);
        // moveAngle rises from 100 to 180 degrees at 30 per second, so x eases from 5 + cos 100° ≈
        // 4.83 to 4 over about 2.7 s and then holds.
        posX = 5 + Mathf.Cos(moveAngle * Mathf.Deg2Rad);
        posY -= 3 * Time.deltaTime;
        gobj.transform.position = new Vector3(posX, posY, 0);
        //射击
        if (!shoot && gobj.transform.position.y < 0 )
        {

            shotAngle = GameFunction.Instance.GetAngle(gobj.transform.position, BulletsFunction.Instance.molaPlayer.transform.position);

            BulletsFunction.Instance.TargetShoot(gobj.transform.position,
                BulletsFunction.Instance.forwardBullet_blue[0], shotAngle+15, 3f);
            BulletsFunction.Instance.TargetShoot(gobj.transform.position,
                BulletsFunction.Instance.forwardBullet_blue[0], shotAngle - 15, 3f);
            
            BulletsFunction.Instance.TargetShoot(gobj.transform.position,
                BulletsFunction.Instance.forwardBullet_blue[0], shotAngle + 30, 3f);
            BulletsFunction.Instance.TargetShoot(gobj.transform.position,
                BulletsFunction.Instance.forwardBullet_blue[0], shotAngle - 30, 3f);
            SourceFunction.Instance.shotBulletsSound();
            shoot = true;

        }
    }
}
