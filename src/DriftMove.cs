/*
 * Bobs the object up and down by adding a sine-shaped step to its position each frame; Start
 * overrides any inspector values.
 */
using UnityEngine;

public class DriftMove : MonoBehaviour {
    public float MoveY;
    public float extent;
    public float angle;
    public float speed;
    // Use this for initialization
    void Start () {
        extent = 0.003f;
        angle = 0;
        MoveY = extent * Mathf.Sin(angle * Mathf.Deg2Rad);
        speed = 1f;
    }
	
	// Update is called once per frame
	void Update () {
        // Angle advances per frame, not per second, so at speed 1 one full bob takes 360 frames.
        angle = angle + speed;

        if (angle >= 360)
        {
            angle = 0;
        }
        MoveY = extent * Mathf.Sin(angle * Mathf.Deg2Rad);

        gameObject.transform.position = gameObject.transform.position + new Vector3(0, MoveY, 0);

	}
}
