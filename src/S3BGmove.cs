using UnityEngine;
/// <summary>
/// Scrolling background tile that spawns its own follower once and destroys itself off-screen.
/// </summary>
public class S3BGmove : MonoBehaviour
{
    public float moveSpeed;
    public bool copy = false;
    public float width;
    public GameObject clone;
    public Transform parent;
    // Start is called before the first frame update
    void Start()
    {
        parent = transform.parent.GetComponent<Transform>();
        // Width is read from world-space bounds, so it already includes scale.
        width = GetComponent<SpriteRenderer>().bounds.size.x;


    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            transform.position += new Vector3(moveSpeed * (stage3Function.Instance.BGmoveSpeed) * Time.deltaTime, 0, 0);
            if (transform.position.x < -20)
            {
                Destroy(this.gameObject);
            }
            else if (transform.position.x < 0 && !copy)
            {
                // The clone goes width - 0.05 to the right of this tile; the 0.05 overlap hides a
                // seam between tiles.
                clone = Instantiate(this.gameObject, this.transform.position + new Vector3(width - 0.05f, 0, 0), this.transform.rotation);
                clone.transform.SetParent(parent);
                // Each tile copies itself only once; the flag is set after Instantiate, so the
                // clone's copy field is still false and it spawns the next tile in turn.
                copy = true;
            }
        }

    }
}
