/*
 * Bubble source that slides left until x reaches 0. While the game is playing it spawns ten
 * bubbles below itself every 0.2 s. Touching the player sets Stage2Chapter's airUp flag. Meeting
 * the object named clearWallLeft removes it.
 */
using UnityEngine;

public class createAirBubble : MonoBehaviour
{
    public GameObject bubble;

    public float loopTime;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying) {
            if (transform.position.x > 0)
            {
                transform.position += new Vector3(-1.5f * Time.deltaTime, 0, 0);
            }
            loopTime += Time.deltaTime;
            if (loopTime > 0.2f)
            {
                loopTime = 0;

                for (int i = 0; i < 10; i++)
                {
                    // Each bubble lands up to 6 units to either side and between 4 and 5 units
                    // below the source.
                    Instantiate(bubble, new Vector3(transform.position.x + Random.Range(-6f,6f), transform.position.y + Random.Range(-4f, -5f), 0), transform.rotation);
                }
            }
        }

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Stage2Chapter.Instance.airUp = true;
        }
        if (collision.name == "clearWallLeft")
        {
            Destroy(gameObject);
        }
    }
}
