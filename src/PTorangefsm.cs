/*
 * Two movement states for the orange angelfish that follow the same curve in opposite vertical
 * directions. Each fires one three-way aimed yellow volley while the object is inside the band
 * between y = -2 and 2. POfsm starts at y 4 and falls. POfsm_2 starts at y -4, rises and sits one
 * unit further left. Each instance's shoot flag limits it to one volley.
 */
using UnityEngine;

public class POfsm : BaseState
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
        // With moveAngle clamped to 100–180, x moves from about 4.83 to 4 over roughly 2.7 s and
        // then stays there.
        posX = 5 + Mathf.Cos(moveAngle * Mathf.Deg2Rad);
        // Falling three units per second from y 4, it enters the firing band after about 0.67 s
        // and leaves it at about 2 s.
        posY -= 3*Time.deltaTime;
        gobj.transform.position = new Vector3(posX, posY, 0);
        //射击
        if (!shoot && gobj.transform.position.y < 2 && gobj.transform.position.y > -2)
        {

            shotAngle = GameFunction.Instance.GetAngle(gobj.transform.position, BulletsFunction.Instance.molaPlayer.transform.position);

            BulletsFunction.Instance.TargetShoot(gobj.transform.position,
                BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle, 4f);
            BulletsFunction.Instance.TargetShoot(gobj.transform.position,
                BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle + 20, 4f);
            BulletsFunction.Instance.TargetShoot(gobj.transform.position,
                BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle - 20, 4f);
            SourceFunction.Instance.shotBulletsSound();
            shoot = true;

        }
    }
}

public class POfsm_2 : BaseState
{

    private float moveAngle = 100;
    private float posX = 1;
    private float posY = -4;
    bool shoot;
    private float shotAngle;

    public override void doSomthing(GameObject gobj)
    {
        //移动
        moveAngle = Mathf.Clamp(moveAngle + 30 * Time.deltaTime, 100, 180);
        // Same sweep shifted one unit left, so x goes from about 3.83 to 3.
        posX = 4 + Mathf.Cos(moveAngle * Mathf.Deg2Rad);
        posY += 3 * Time.deltaTime;
        gobj.transform.position = new Vector3(posX, posY, 0);
        //射击
        if (!shoot && gobj.transform.position.y < 2 && gobj.transform.position.y > -2)
        {

            shotAngle = GameFunction.Instance.GetAngle(gobj.transform.position, BulletsFunction.Instance.molaPlayer.transform.position);

            BulletsFunction.Instance.TargetShoot(gobj.transform.position,
                BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle, 4f);
            BulletsFunction.Instance.TargetShoot(gobj.transform.position,
                BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle + 20, 4f);
            BulletsFunction.Instance.TargetShoot(gobj.transform.position,
                BulletsFunction.Instance.forwardBullet_yellow[0], shotAngle - 20, 4f);
            SourceFunction.Instance.shotBulletsSound();
            shoot = true;

        }
    }
}
