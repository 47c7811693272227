using UnityEngine;

/// <summary>
/// Destroys its object once the boss's current skill differs from the skill number set here.
/// </summary>
public class s6skillSuicide : MonoBehaviour
{
    public int skill = 1;

    void Start()
    {

    }

    void Update()
    {
        if (S6BossFunction.Instance.skill != skill)
        {
            Destroy(gameObject);
        }
    }
}
