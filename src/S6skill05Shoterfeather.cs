/*
 * Each time the object is enabled, moves every child to this object's position and activates it,
 * so all children restart from the parent.
 */
using UnityEngine;

public class S6skill05Shoterfeather : MonoBehaviour
{
    void Start()
    {

    }

    private void OnEnable()
    {
        if (transform.GetChild(0))
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.transform.position = transform.position;
                transform.GetChild(i).gameObject.SetActive(true);
            }
    }

    void Update()
    {

    }
}
