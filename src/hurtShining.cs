/*
 * Flashes the sprite pink on each PlayerBullet hit, toggling every 0.05 seconds while hurtTime,
 * which Update drains, stays above zero. A 0.1 second hurt gives about two flashes, and alpha is
 * kept throughout.
 */
using UnityEngine;

public class hurtShining : MonoBehaviour
{
    private float hurtTime;

    void Start()
    {

    }
    void Update()
    {
        hurtTime = Mathf.Clamp01(hurtTime - Time.deltaTime);

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "PlayerBullet")
        {
            hurtTime = 0.1f;
            Invoke("Hurts", 0f);
        }
    }

    void Hurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1, 0.5f, 0.5f, GetComponent<SpriteRenderer>().color.a);
        Invoke("NoHurts", 0.05f);
    }
    void NoHurts()
    {
        GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, GetComponent<SpriteRenderer>().color.a);
        if (hurtTime > 0)
        {
            Invoke("Hurts", 0.05f);
        }
    }
}
