/*
 * Moves the object left at a constant three units per second.
 */
using UnityEngine;

public class GorgasiaFsm : BaseState
{
    private float moveSpeed = -3;
    public override void doSomthing(GameObject gobj)
    {
        //移动
        gobj.transform.position += new Vector3(moveSpeed * Time.deltaTime, 0, 0);
    }
}
