/*
 * Sinks the object one unit per second while swaying it sideways on a cosine whose angle advances
 * six degrees per frame.
 */
using UnityEngine;

public class JellyFishfsm : BaseState
{
    //移动相关变量
    private float moveY = -1;
    private float moveAngle = 90;
    private float moveX;
    public override void doSomthing(GameObject gobj)
    {

        //移动
        moveAngle += 6f;
        moveX = Mathf.Cos(moveAngle * Mathf.Deg2Rad);
        gobj.transform.position += new Vector3(moveX * Time.deltaTime, moveY * Time.deltaTime, 0);
    }
}
