using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reuses spawned objects: each prefab keeps a pool of its recycled (inactive) instances, and an object that no pool
/// spawned is destroyed when recycled.
/// </summary>
public static class ObjectPoolExtensions
{
    static Dictionary<GameObject, List<GameObject>> _pooled = new Dictionary<GameObject, List<GameObject>>();
    static Dictionary<GameObject, GameObject> _spawned = new Dictionary<GameObject, GameObject>();

    public static GameObject Spawn(this GameObject prefab)
    {
        return Spawn(prefab, prefab.transform.position);
    }

    public static GameObject Spawn(this GameObject prefab, Vector3 position)
    {
        GameObject obj = Take(prefab);
        obj.transform.position = position;
        obj.SetActive(true);
        return obj;
    }

    public static GameObject Spawn(this GameObject prefab, Transform parent, Vector3 localPosition)
    {
        GameObject obj = Take(prefab);
        obj.transform.SetParent(parent);
        obj.transform.localPosition = localPosition;
        obj.SetActive(true);
        return obj;
    }

    static GameObject Take(GameObject prefab)
    {
        List<GameObject> list;
        if (!_pooled.TryGetValue(prefab, out list))
        {
            list = new List<GameObject>();
            _pooled[prefab] = list;
        }
        // Instances destroyed with their scene are dropped from the pool.
        list.RemoveAll(o => o == null);
        GameObject obj;
        if (list.Count > 0)
        {
            obj = list[0];
            list.RemoveAt(0);
        }
        else
        {
            obj = Object.Instantiate(prefab);
        }
        _spawned[obj] = prefab;
        return obj;
    }

    public static void Recycle(this GameObject obj)
    {
        GameObject prefab;
        if (_spawned.TryGetValue(obj, out prefab))
        {
            _spawned.Remove(obj);
            obj.SetActive(false);
            obj.transform.SetParent(null);
            _pooled[prefab].Add(obj);
        }
        else
        {
            Object.Destroy(obj);
        }
    }

    public static void Recycle<T>(this T obj) where T : Component
    {
        Recycle(obj.gameObject);
    }

    /// <summary>
    /// Recycles the object itself when it was spawned, and every instance spawned from it as a prefab.
    /// </summary>
    public static void RecycleAll(this GameObject obj)
    {
        List<GameObject> spawned = new List<GameObject>();
        foreach (var pair in _spawned)
        {
            if (pair.Key == obj || pair.Value == obj)
            {
                spawned.Add(pair.Key);
            }
        }
        foreach (var o in spawned)
        {
            Recycle(o);
        }
    }
}
