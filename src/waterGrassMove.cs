using UnityEngine;

/// <summary>
/// Moves at moveSpeed each frame; only the left clear wall, matched by name, removes it.
/// </summary>
public class waterGrassMove : MonoBehaviour
{
    public float moveSpeed = -2f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {

            transform.position = transform.position + new Vector3(moveSpeed * Time.deltaTime, 0, 0);

        }
    }

    void OnTriggerEnter2D(Collider2D col) // 碰撞销毁
    {
        if (col.name == "clearWallLeft") // 清理墙
        {
            Destroy(gameObject);
        }
    }
}
