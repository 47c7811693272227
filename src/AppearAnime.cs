using UnityEngine;

public class AppearAnime : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Called from an animation event when the appear clip ends.
    /// </summary>
    void AnimationEnd()
    {
        GetComponent<Animator>().SetBool("Idle", true);
    }
}
