/*
 * Ends an object after lifeTime seconds, measured by Time.time from Start or the latest OnEnable,
 * once the game is playing. It picks destruction, a death animation or pool recycling from its
 * flags and the components on the object.
 */
using UnityEngine;



public class Suicide : MonoBehaviour
{
    public float lifeTime = 5f;
    public bool boom;
    public bool destroy;
    private float startTime;

    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
    }
    private void OnEnable()
    {
        // Restarts the clock for pooled objects that are re-enabled. Paused time still counts, so
        // an expired object dies on the first playing frame.
        startTime = Time.time;
    }
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            if (Time.time - startTime >= lifeTime)
            {
                Dead();

            }
        }
    }

    private void Dead()
    {
        // The checks run in order: destroy overrides everything, monsters always get the death
        // animation whatever boom says, bullets go back to the pool, and anything else is
        // destroyed.
        if (destroy)
        {
            Destroy(gameObject);
            return;
        }
        else if (gameObject.GetComponent<monsterAbilityValue>() != null)
        {
            GameFunction.Instance.DeadAnime(gameObject, 0.6f);
            Destroy(gameObject);
        }
        else if(gameObject.GetComponent<IamABullet>() != null)
        {
            if (boom)
            {
                GameFunction.Instance.DeadAnime(gameObject, 0.6f);
            }          
            // Bullets are recycled instead of destroyed so the pool can reuse them.
            objPool.GetInstance().RecycleObj(gameObject);
        }else
        {
            if (boom)
            {
                GameFunction.Instance.DeadAnime(gameObject, 0.6f);
            }
            Destroy(gameObject);
        }
    }

    private void OnDisable()
    {
        // Disabling removes this timer component permanently.
        Destroy(this);
    }
}
