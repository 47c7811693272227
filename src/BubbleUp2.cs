using UnityEngine;

public class bubbleUp2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {       
            float randomScale = UnityEngine.Random.Range(0.5f, 2f);
            // z scale 0 is harmless for a flat sprite; x and y share the random factor so the
            // bubble keeps its shape.
            gameObject.transform.localScale = new Vector3(randomScale, randomScale, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {

            // The rise speed is drawn again every frame, so bubbles wobble in speed between 7 and
            // 12 units per second.
            transform.position = transform.position + new Vector3(0f, UnityEngine.Random.Range(7f, 12f) * Time.deltaTime, 0f);
        }
    }
    void OnTriggerEnter2D(Collider2D col) // 碰撞销毁
    {
        if (col.tag == "ClearWall")
        {
            Destroy(gameObject);
        }
    }
}
