/*
 * Moves a background tile along x at moveSpeed while the game is playing. The first time its x
 * goes below 0 it clones itself at x + (x + width) under the same parent, and it destroys itself
 * past x -20.
 */
using UnityEngine;

public class BGFunction : MonoBehaviour
{
    public float moveSpeed;
    
    public bool copy;
    public float width;
    public GameObject clone;
    public Transform parent; // game parent
    void Start()
    {
        parent = transform.parent.GetComponent<Transform>();
        width = GetComponent<SpriteRenderer>().bounds.size.x;
    }

    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {

            transform.position = transform.position + new Vector3(moveSpeed * Time.deltaTime, 0, 0);

            if (transform.position.x < -20)
            {
                Destroy(gameObject);  // 超出屏幕销毁
                return;
            }

            if (transform.position.x < 0 && copy == false)
            {
                // copy

                    clone = Instantiate(gameObject, transform.position + new Vector3(gameObject.transform.position.x + width, 0, 0), transform.rotation); // copy next
                    clone.transform.SetParent(parent);
                    // Set after the clone is made, so the clone still carries copy false and
                    // repeats the chain.
                    copy = true;
             
            }
        }
    }
}
