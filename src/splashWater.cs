using UnityEngine;

public class splashWater : MonoBehaviour
{
    public GameObject splashWaterObj;
    // Use this for initialization
    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {

    }

    void OnTriggerEnter2D (Collider2D collision)
    {
        // When player pass by, the water surface will splash
        if (collision.tag == "Player")
        {
            // The splash appears where the player crosses, just above this surface's height.
            Instantiate (splashWaterObj
                , new Vector3 (collision.transform.position.x, transform.position.y + 0.1f, 0)
                , transform.rotation);
        }
    }
}
