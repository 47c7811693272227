using UnityEngine;

//溶岩大王光劍
public class IamLaser : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// The trigger is on a child collider, so reaching ClearAirWall returns the whole parent laser
    /// to the pool.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "ClearAirWall")
        {
            objPool.GetInstance().RecycleObj(transform.parent.gameObject);
        }
    }
}
