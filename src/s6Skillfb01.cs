/*
 * Wraps the object around the play area a limited number of times, capped by times, and destroys
 * it once the boss's skill is no longer 1. The wrap counter is reset on disable.
 */
using UnityEngine;

public class s6Skillfb01 : MonoBehaviour
{
    int timesPri = 0;
    public int times = 1;
    public float posX = 7f;
    public float posY = 5f;
    public float distance = 2f;

    private void OnDisable()
    {
        timesPri = 0;
    }

    void Start()
    {

    }

    void Update()
    {
        if (transform.position.y > posY || transform.position.y < -posY)
        {
            if (timesPri < times)
            {
                Vector3 pos = transform.position;
                // Leaving past ±posY reflects y to the other side, clamped, and shifts the object
                // distance to the right: y 5.3 becomes -5 and x grows by 2.
                transform.position = new Vector3(pos.x+distance, Mathf.Clamp(-pos.y, -posY, posY), pos.z);
                timesPri++;
            }
        }
        if (transform.position.x < -posX && timesPri < times)
        {
            Vector3 pos = transform.position;
            // Passing x below -posX re-enters from x = posX at half the height.
            transform.position = new Vector3(posX, pos.y * 0.5f, pos.z);
            timesPri++;
        }
        if (S6BossFunction.Instance.skill != 1)
        {
            Destroy(gameObject);
        }
    }

}
