using UnityEngine;

public class OrangeYellowUp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Each water shot hit raises the level 0.0036, stopping once y reaches 5.
        if (col.tag == "WaterBullets" && transform.position.y < 5)
        {
            transform.position += new Vector3(0, 0.0036f, 0);
        }
    }
}
