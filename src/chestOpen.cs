/*
 * Makes a breakable chest. Each player bullet touching it is consumed and costs one of 60 hits. At
 * exactly zero it drops one item_star within 0.4 units, plays the death effect and sound, starts
 * the opening animation and disables its collider so later bullets pass through.
 */
using UnityEngine;

public class chestOpen : MonoBehaviour
{
    public int hp = 60;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.tag == "PlayerBullet")
        {
            hp--;
            GameFunction.Instance.BubbleDead(col.gameObject);
            if (hp == 0)
            {
                dropItem(0, 1, 0.4f);
                Dead();
            }
        }
    }

    /// <summary>
    /// Scatters heart and star items at random offsets in a square of ±radius around the chest;
    /// zero counts spawn nothing.
    /// </summary>
    private void dropItem(int heart, int star, float radius)
    {
        for (int i = 0; i < heart; i++)
        {
            Instantiate(GameFunction.Instance.item_heart, new Vector3(transform.position.x + Random.Range(-radius, radius), transform.position.y + Random.Range(-radius, radius), 0), Quaternion.Euler(0, 0, 0));
        }
        for (int i = 0; i < star; i++)
        {
            Instantiate(GameFunction.Instance.item_star, new Vector3(transform.position.x + Random.Range(-radius, radius), transform.position.y + Random.Range(-radius, radius), 0), Quaternion.Euler(0, 0, 0));
        }
    }
    private void Dead()
    {
        GameFunction.Instance.DeadAnime(gameObject, 2f);
        SourceFunction.Instance.EnemyDeadSound();
        GetComponent<Animator>().SetBool("opening", true);
        GetComponent<Collider2D>().enabled = false;
    }
}
