/*
 * Keeps toMove over a world object: once a second, the coroutine converts worldObj's position to
 * screen coordinates through the main camera and moves toMove there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RectToWorldPos : MonoBehaviour {

    public Transform toMove;
    public Transform worldObj;

    public void Start()
    {

    }
    void Update()
    {
        StartCoroutine(SetPosRoutine());//啓動協程
    }

    IEnumerator SetPosRoutine() {
        while (true)
        {
            yield return new WaitForSeconds(1);
            Vector3 ScreenPos = Camera.main.WorldToScreenPoint(worldObj.position);
            toMove.position = ScreenPos;
        }
    }


}
