/*
 * Works like a breakable chest that also switches on a light object. After 60 player bullet hits,
 * each consuming the bullet, it drops seven item_star within 0.8 units and plays the death effect
 * and sound. A chest marked opened skips all of that and is shown open from Start.
 */
using UnityEngine;

public class chestOpenLight : MonoBehaviour
{
    public int hp = 60;

    public bool opened;
    public GameObject light;

    // Start is called before the first frame update
    void Start()
    {
        if(opened)
        {
            Dead();
        }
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
                dropItem(0, 7, 0.8f);
                GameFunction.Instance.DeadAnime(gameObject, 2f);
                SourceFunction.Instance.EnemyDeadSound();
                Dead();
            }
        }
    }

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
    /// <summary>
    /// Shared by both paths: sets the opening animation, disables the collider so no more hits
    /// count, activates light and sets hp to 0 so the count reads as spent.
    /// </summary>
    private void Dead()
    {
        GetComponent<Animator>().SetBool("opening", true);
        GetComponent<Collider2D>().enabled = false;
        light.SetActive(true);
        hp = 0;
    }

}
