/*
 * While the game is playing, moves a water object up at 6 units per second and fades its alpha by
 * 0.2 per second. Once alpha reaches 0, about 5 s from full opacity, it destroys itself and its
 * bottom piece. Start spawns the bottom piece just below and parents it, and any enemy bullet the
 * water touches gets a death effect and is returned to the pool or destroyed.
 */
using UnityEngine;

public class OrangeWater_player : MonoBehaviour
{
    float moveSpeed = 6f;
    public GameObject waterBottom;
    public Transform parent;
    // Start is called before the first frame update
    void Start()
    {
        parent = GetComponent<Transform>();
        // Offsets by half of each sprite's height so the bottom piece's top edge meets this
        // sprite's bottom edge.
        waterBottom = Instantiate(waterBottom, new Vector3(transform.position.x, transform.position.y - (GetComponent<SpriteRenderer>().bounds.size.y / 2) - (waterBottom.GetComponent<SpriteRenderer>().bounds.size.y / 2), 0), Quaternion.Euler(0, 0, 0));
        waterBottom.transform.SetParent(parent);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            transform.position += new Vector3(0, moveSpeed * Time.deltaTime, 0);
            GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, GetComponent<SpriteRenderer>().color.a - (0.2f * Time.deltaTime));
            // The bottom's alpha is taken from the main sprite's just-lowered alpha, so the two
            // fade together.
            waterBottom.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, GetComponent<SpriteRenderer>().color.a - (0.2f * Time.deltaTime));
            if (GetComponent<SpriteRenderer>().color.a <= 0)
            {
                Destroy(waterBottom);
                Destroy(gameObject);
            }
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "EnemyBullet")
        {
            GameFunction.Instance.DeadAnime(col.gameObject, 0.6f);
            // Bullets carrying IamABullet go back to the pool; all others are destroyed.
            if (col.gameObject.GetComponent<IamABullet>())
            {
                objPool.GetInstance().RecycleObj(col.gameObject);
            }
            else Destroy(col.gameObject);
        }
    }
}
