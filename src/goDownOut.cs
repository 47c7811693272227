using UnityEngine;

/// <summary>
/// Decoration that sinks and fades until it reaches a clear wall.
/// </summary>
public class goDownOut : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {

            transform.position = transform.position + new Vector3(0f, -1.2f * Time.deltaTime, 0f);
            // A new random fade amount is passed every frame.
            GameFunction.Instance.FadeInOut(gameObject, UnityEngine.Random.Range(-0.0625f, -0.31f));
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
