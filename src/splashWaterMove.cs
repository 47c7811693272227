using UnityEngine;

public class splashWaterMove : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        // Parented to the object named seaLevel; if none exists, Find returns null and the lookup
        // fails here.
        transform.SetParent(GameObject.Find("seaLevel").transform);
		SourceFunction.Instance.splashWaterSound();
    }

    // Update is called once per frame
    void Update ()
    {
        // The splash drifts to the left under the sea level
        transform.position += new Vector3 (-4f * Time.deltaTime, 0, 0);
    }
}
