/*
 * Moves a sardine left at a random 6.25 to 13 units per second while playing, and destroys it once
 * x drops below -7, even when not playing.
 */
using UnityEngine;

public class SardineGoGo : MonoBehaviour
{
    public float speed;

    void Start()
    {
        speed = Random.Range(-13.0f, -6.25f);
    }

    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            gameObject.transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
        }
        if (transform.position.x < -7)
        {
            Destroy(gameObject);
        }
    }
}
