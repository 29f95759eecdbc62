// Stand-in for the asset-store plug-in "Advanced Pooling System" (PoolingSystem): a small real pool. Each item is a
// prefab and an amount; InstantiateAPS reuses an inactive instance of that prefab (matched by name) or clones one.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PoolingSystem : MonoBehaviour
{
    [Serializable]
    public class PoolingItems
    {
        public GameObject prefab;
        public int amount;
    }

    public static PoolingSystem Instance;
    public PoolingItems[] poolingItems;
    readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
    readonly Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

    void Awake()
    {
        Instance = this;
        updatePoolingSystem();
    }

    // Re-reads the items after the game changed them.
    public void updatePoolingSystem()
    {
        prefabs.Clear();
        foreach (PoolingItems item in poolingItems)
        {
            if (item != null && item.prefab != null) prefabs[item.prefab.name] = item.prefab;
        }
    }

    public GameObject InstantiateAPS(string itemType)
    {
        GameObject prefab;
        return InstantiateAPS(itemType, prefabs.TryGetValue(itemType, out prefab) ? prefab.transform.position : Vector3.zero, Quaternion.identity);
    }

    public GameObject InstantiateAPS(string itemType, Vector3 position, Quaternion rotation)
    {
        if (!prefabs.TryGetValue(itemType, out GameObject prefab))
        {
            Debug.LogError("PoolingSystem: no item " + itemType);
            return null;
        }
        if (!pools.TryGetValue(itemType, out List<GameObject> pool)) pools[itemType] = pool = new List<GameObject>();
        pool.RemoveAll(o => o == null);
        GameObject free = pool.Find(o => !o.activeSelf);
        if (free == null)
        {
            free = Instantiate(prefab, position, rotation);
            pool.Add(free);
            return free;
        }
        // A reused object keeps its old rotation here, while the plug-in places it with the
        // rotation given.
        free.transform.position = position;
        free.SetActive(true);
        return free;
    }
}
