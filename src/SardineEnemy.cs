/*
 * Moves an enemy left at a random speed while play runs and destroys it on touching a player
 * bullet or the clear wall; bullet hits also play death effects.
 */
using UnityEngine;

public class SardineEnemy : MonoBehaviour
{
    float MoveSpeed;

    void Start()
    {
        // The speed is picked once per object between -6 and -3 units per second, so every sardine
        // moves left.
        MoveSpeed = Random.Range(-6f, -3f);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            gameObject.transform.position += new Vector3(MoveSpeed * Time.deltaTime, 0f, 0f);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "PlayerBullet")
        {
            GameFunction.Instance.BubbleDead(col.gameObject);
            GameFunction.Instance.DeadAnime(this.gameObject, 0.6f);
            SourceFunction.Instance.EnemyDeadSound();
            Dead();
        }

        if (col.tag == "ClearWall")
        {
            Dead();

        }

    }

    void Dead()
    {
        Destroy(this.gameObject);
    }

}
