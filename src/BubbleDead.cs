using UnityEngine;

public class BubbleDead : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnEnable()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Private, but Unity animation events call methods by name.
    /// </summary>
    private void AnimationEnd()
    {
        Destroy(gameObject);
    }
}
