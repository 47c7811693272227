using UnityEngine;

/// <summary>
/// Pooled arcing fruit shot; speed arrives in the z coordinate and is reread each time the object
/// is reused.
/// </summary>
public class OrangePlayerBullets : MonoBehaviour {
    

    // Use this for initialization
    float speedX;
    float speedY;
	void Start () {
        speedY = Random.Range(-0.4f,0.4f);
        // OnEnable has already taken the speed from a bullet made where it starts; one placed after
        // it was made (the pool's new ones) still carries it in z.
        if (this.transform.position.z != 0)
        {
            speedX = this.transform.position.z;
        }
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
    }
    /// <summary>
    /// OnEnable repeats the setup because pooled objects are reactivated rather than started again.
    /// </summary>
    private void OnEnable()
    {
        speedY = Random.Range(-0.4f, 0.4f);
        speedX = this.transform.position.z;
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        
    }
    // Update is called once per frame
    void Update () {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            // Gravity of 1.7 units per second squared bends the path downward.
            speedY -= 1.7f * Time.deltaTime;
            this.transform.position += transform.right.normalized * speedX * Time.deltaTime;
            transform.position += new Vector3(0, speedY * Time.deltaTime, 0);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag =="ClearWall")
        {
            // Returned to the pool instead of destroyed so it can be reused.
            objPool.GetInstance().RecycleObj(this.gameObject);
        }
    }
}
