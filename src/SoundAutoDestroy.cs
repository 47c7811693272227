/*
 * Plays a pooled sound each time it is enabled, at masterVolume times GameFunction's SEV, and
 * returns the object to objPool once the clip's length has elapsed.
 */
using UnityEngine;

public class SoundAutoDestroy : MonoBehaviour
{
    public float endTimer;
    public float masterVolume = 1;

    void Start()
    {
        GetComponent<AudioSource>().volume = masterVolume * GameFunction.Instance.SEV;
    }

    private void OnEnable()
    {
        GetComponent<AudioSource>().volume = masterVolume * GameFunction.Instance.SEV;
        endTimer = 0;
        GetComponent<AudioSource>().Play();
    }

    void Update()
    {
        // Unscaled time keeps counting when timeScale is 0, so sounds still return to the pool
        // during a pause.
        endTimer += Time.unscaledDeltaTime;
        if (endTimer >= GetComponent<AudioSource>().clip.length)
        {
            objPool.GetInstance().RecycleObj(gameObject);
        }
    }
}
