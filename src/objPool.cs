/*
 * Keeps idle GameObjects in lists keyed by object name and hands them out again, instantiating
 * from a cached template only when a list is empty. GetObj names each new instance with its key.
 * RecycleObj deactivates objects and files them under their current name, so the name must not
 * change while an object is out. GetInstance returns the last instance to run Awake, or creates
 * one.
 */
using System.Collections.Generic;
using UnityEngine;

public class objPool : MonoBehaviour
{
    public const string stoneExplosion = "done_explosion_asteroid";
    public const string enemyExplosion = "done_explosion_enemy";
    public const string playerExplosion = "done_explosion_player";
    public const string redStone = "Asteroid_Lrg_B_01";
    public const string boss1 = "Boss1";
    public const string shuijing = "Crystal_Lrg_A_01";
    public const string blackStone = "Done_Asteroid 02";
    public const string playerAttack = "Done_Bolt";
    public const string enemyAttack = "Done_Bolt-Enemy";
    public const string player = "Done_Player";
    public const string purpleEnemy = "Done_PurpleEnemy";
    public const string redEnemy = "Done_RedEnemy";

    /// <summary>
    /// Idle, deactivated objects for each name; an entry is removed when it is handed out.
    /// </summary>
    private Dictionary<string, List<GameObject>> pool;
    /// <summary>
    /// Templates for each name: loaded prefabs for the string overload, and the passed object for
    /// the GameObject overload.
    /// </summary>
    private Dictionary<string, GameObject> prefabs;

    private static objPool instance;
    /// <summary>
    /// Runs for every pool component, the scene's or the one GetInstance adds when no scene instance
    /// has run Awake.
    /// </summary>
    private objPool()
    {
        pool = new Dictionary<string, List<GameObject>>();
        prefabs = new Dictionary<string, GameObject>();
    }

    public static objPool GetInstance()
    {
        // A MonoBehaviour made with new compares equal to null in Unity, so the fallback pool is a
        // real component that lasts as long as its scene.
        if (instance == null)
            instance = new GameObject("objPool").AddComponent<objPool>();
        return instance;
    }

    private void Awake()
    {
        // The last component to wake replaces any earlier one as the shared instance.
        instance = this;
    }
    public GameObject GetObj(string objName, Vector3 position, Quaternion quaternion)
    {
        GameObject obj = null;
        // An idle object destroyed while pooled (with its parent, or by itself when disabled) is
        // dropped rather than handed out.
        if (pool.ContainsKey(objName))
            pool[objName].RemoveAll(o => o == null);
        if (pool.ContainsKey(objName) && pool[objName].Count > 0)
        {
            obj = pool[objName][0];
            // Position and rotation are set before SetActive so that OnEnable handlers see the new
            // placement.
            obj.transform.position = position;
            obj.transform.rotation = quaternion;
            obj.SetActive(true);
            pool[objName].Remove(obj);
            // Reused objects lose any forwardMove component, while fresh instances keep whatever
            // the prefab has.
            if(obj.GetComponent<forwardMove>())
            {
                Destroy(obj.GetComponent<forwardMove>());
                Debug.Log("yes");
            }
            return obj;
        }
        GameObject objPrefab = null;
        if (prefabs.ContainsKey(objName))
        {
            objPrefab = prefabs[objName];
        }
        else
        {
            // The prefab is loaded once per name, and later misses reuse the cached one.
            objPrefab = Resources.Load<GameObject>("Prefabs/" + objName);
            prefabs.Add(objName, objPrefab);
        }
        obj = GameObject.Instantiate(objPrefab);
        obj.transform.position = position;
        obj.transform.rotation = quaternion;
        // Instantiate names the copy with a (Clone) suffix; resetting the name keeps the key that
        // RecycleObj will use.
        obj.name = objName;
        return obj;
    }
    public GameObject GetObjb(string objName, Vector3 position, Quaternion quaternion)
    {
        
        // Loads and instantiates on every call, with no pooling or caching.
        GameObject objPrefab = Resources.Load<GameObject>("Prefabs/" + objName);
        GameObject obj = GameObject.Instantiate(objPrefab);
        obj.transform.position = position;
        obj.transform.rotation = quaternion;
        obj.name = objName;
        return obj;
    }
    public GameObject GetObj(GameObject gobj, Vector3 position, Quaternion quaternion)
    {
        string objName = gobj.name;
        GameObject obj = null;
        if (pool.ContainsKey(objName))
            pool[objName].RemoveAll(o => o == null);
        if (pool.ContainsKey(objName) && pool[objName].Count > 0)
        {
            obj = pool[objName][0];
            obj.transform.position = position;
            obj.transform.rotation = quaternion;
            obj.SetActive(true);
            pool[objName].Remove(obj);
            return obj;
        }
        GameObject objPrefab = null;
        if (prefabs.ContainsKey(objName))
        {
            objPrefab = prefabs[objName];
        }
        else
        {
            // The first object passed under a name becomes the template, so later calls with
            // another object of that name still clone this first one.
            objPrefab = gobj;
            prefabs.Add(objName, objPrefab);

        }
        obj = GameObject.Instantiate(objPrefab);
        obj.transform.position = position;
        obj.transform.rotation = quaternion;
        obj.name = objName;
        return obj;
    }
    public void RecycleObj(GameObject obj)
    {
        obj.SetActive(false);
        if (pool.ContainsKey(obj.name))
        {
            // Recycling the same object twice leaves one entry, so it cannot be handed out twice.
            if (!pool[obj.name].Contains(obj))
            {
                pool[obj.name].Add(obj);
            }
        }
        else
        {
            pool.Add(obj.name, new List<GameObject>() { obj });
        }
    }
}
