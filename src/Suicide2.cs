/*
 * Ends an object lifeTime seconds after Start or its latest enable, measured by Time.time but
 * checked only while playing. The suicide mode picks how it ends, and an optional death animation
 * is spawned from the object.
 */
using UnityEngine;

public class Suicide2 : MonoBehaviour
{
    public enum Suicide
    {
        script,
        gameObject,
        recycle,
        disable,
    }
    public Suicide suicide = Suicide.disable;
    public float lifeTime = 5f;
    public bool boom;
    private float startTime;

    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
    }
    private void OnEnable()
    {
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
        switch (suicide)
        {
            case Suicide.script:
                // Hides the object and removes only this component, so the object can be
                // re-enabled later without its timer.
                gameObject.SetActive(false);
                Destroy(this);
                break;
            case Suicide.gameObject:
                Destroy(gameObject);
                break;
            case Suicide.recycle:
                objPool.GetInstance().RecycleObj(gameObject);
                break;
            default:
                // The disable mode and any other value only deactivate the object. OnEnable
                // restarts the timer when it is reused.
                gameObject.SetActive(false);
                break;
        }

        // Runs after removal. Unity defers Destroy to the end of the frame, so the object is still
        // usable here.
        if (boom)
        {
            GameFunction.Instance.DeadAnime(gameObject, 0.6f);
        }
    }

}
