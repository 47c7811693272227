using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds copies of one prefab. ReUse hands out an idle (inactive) copy, or a new one, at the given
/// place; DestroyAll destroys every copy made so far.
/// </summary>
public class ObjectPool : MonoBehaviour
{
    public GameObject prefab;

    private List<GameObject> copies = new List<GameObject>();

    public GameObject ReUse(Vector3 position, Quaternion rotation)
    {
        copies.RemoveAll(copy => copy == null);
        foreach (GameObject copy in copies)
        {
            if (!copy.activeSelf)
            {
                copy.transform.position = position;
                copy.transform.rotation = rotation;
                copy.SetActive(true);
                return copy;
            }
        }
        GameObject created = Instantiate(prefab, position, rotation);
        copies.Add(created);
        return created;
    }

    public void DestroyAll()
    {
        foreach (GameObject copy in copies)
        {
            if (copy != null)
            {
                Destroy(copy);
            }
        }
        copies.Clear();
    }
}
