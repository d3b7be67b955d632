using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools the copies of prefabs. Spawn reuses a recycled copy of the same prefab before it makes a new
/// one and activates it at the given place; Recycle deactivates a copy and gives it back to its
/// prefab's pool. An object that no pool made is destroyed.
/// </summary>
public static class ObjectPoolExtensions
{
    static readonly Dictionary<GameObject, Stack<GameObject>> pools = new Dictionary<GameObject, Stack<GameObject>>();
    static readonly Dictionary<GameObject, GameObject> prefabs = new Dictionary<GameObject, GameObject>();

    public static GameObject Spawn(this GameObject prefab)
    {
        return Spawn(prefab, prefab.transform.position, prefab.transform.rotation);
    }

    public static GameObject Spawn(this GameObject prefab, Vector3 position, Quaternion rotation)
    {
        if (pools.TryGetValue(prefab, out Stack<GameObject> pool))
        {
            while (pool.Count > 0)
            {
                GameObject obj = pool.Pop();
                // Copies left in a pool are destroyed with their scene.
                if (obj == null) continue;
                obj.transform.position = position;
                obj.transform.rotation = rotation;
                obj.SetActive(true);
                return obj;
            }
        }
        GameObject copy = Object.Instantiate(prefab, position, rotation);
        prefabs[copy] = prefab;
        return copy;
    }

    public static void Recycle(this GameObject obj)
    {
        if (!prefabs.TryGetValue(obj, out GameObject prefab))
        {
            Object.Destroy(obj);
            return;
        }
        obj.SetActive(false);
        if (!pools.TryGetValue(prefab, out Stack<GameObject> pool))
        {
            pools[prefab] = pool = new Stack<GameObject>();
        }
        if (!pool.Contains(obj))
        {
            pool.Push(obj);
        }
    }

    public static void Recycle<T>(this T component) where T : Component
    {
        Recycle(component.gameObject);
    }
}
