/*
 * Scrolls a background tile along x at moveSpeed while the game is playing. Once its x drops below
 * 0 it spawns, one time only, the next piece to its right under the same parent, which keeps the
 * strip going. It destroys itself past x -20. If Stage2Chapter's S2gameTime is over 8 seconds, the
 * next piece is BG2, BG3 and BG4, all at one spot, instead of a copy of this tile.
 */
using UnityEngine;

public class BG2_2Move : MonoBehaviour
{
    public float moveSpeed;

    public bool copy;
    public float width;
    public GameObject clone;
    public Transform parent; // game parent

    public GameObject BG2, BG3, BG4; // copy

    void Start()
    {
        parent = transform.parent.GetComponent<Transform>();
        // The sprite's world width sets how far to the right the next piece spawns.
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
                if(Stage2Chapter.Instance.S2gameTime > 8f)
                {
                    // special copy BG2, BG3, BG4
                    clone = Instantiate(BG2, transform.position + new Vector3(gameObject.transform.position.x + width, 0, 0), transform.rotation); // copy next
                    clone.transform.SetParent(parent);

                    clone = Instantiate(BG3, transform.position + new Vector3(gameObject.transform.position.x + width, 0, 0), transform.rotation);
                    clone.transform.SetParent(parent);

                    clone = Instantiate(BG4, transform.position + new Vector3(gameObject.transform.position.x + width, 0, 0), transform.rotation);
                    clone.transform.SetParent(parent);

                    copy = true;
                }
                else
                {
                    // The copy flag is set only after Instantiate, so the clone starts with copy
                    // false and later spawns its own successor in turn.
                    clone = Instantiate(gameObject, transform.position + new Vector3(gameObject.transform.position.x + width, 0, 0), transform.rotation); // copy next
                    clone.transform.SetParent(parent);
                    copy = true;
                }
               
            }
        }
    }
}
