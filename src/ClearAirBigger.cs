/*
 * Grows the attached circle collider's radius by 2 units per second each frame while the object is
 * enabled.
 */
using UnityEngine;

public class ClearAirBigger : MonoBehaviour
{

    private CircleCollider2D myCollider;
    public float lifeTime = 1f;
    private float startTime;

    // Use this for initialization
    void Start()
    {
        myCollider = GetComponent<CircleCollider2D>();
        startTime = Time.time;
    }

    private void OnEnable()
    {
        startTime = Time.time;
    }

    private void OnDisable()
    {
        // Disabling shrinks the radius back to 0.001, so the next activation starts growing from a
        // tiny circle.
        myCollider.radius = 0.001f;
    }

    // Update is called once per frame
    void Update()
    {
        myCollider.radius += 2f * Time.deltaTime;
    }
}
