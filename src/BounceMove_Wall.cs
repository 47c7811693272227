/*
 * Flips the object's z rotation when its trigger meets a collider named wall_x or wall_y, with all
 * bounces together capped at countMax.
 */
using UnityEngine;

//反彈
public class BounceMove_Wall : MonoBehaviour {
    public string wall_x = "wall_x";
    public string wall_y = "wall_y";
    public int countMax = 1;
    private int count;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == wall_x && count < countMax){
            // Mirrors the heading left-right: 30° becomes 150°.
            float angle = 180 - transform.eulerAngles.z;
            transform.eulerAngles = new Vector3(0, 0, angle);
            count += 1;
        }

        if (col.name == wall_y && count < countMax){
            // Mirrors it up-down: 30° becomes 330°.
            float angle = 360 - transform.eulerAngles.z;
            transform.eulerAngles = new Vector3(0, 0, angle);
            count += 1;
        }
    }

    private void OnDisable()
    {
        Destroy(this);
    }
}
