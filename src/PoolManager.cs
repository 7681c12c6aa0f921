using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses the scene's pooled objects: a hidden copy of a prefab is handed out again before a new one
/// is made. The AI cars out on the road are kept in carAIactive.
/// </summary>
public class PoolManager : Single<PoolManager>
{
    public List<GameObject> carAIactive = new List<GameObject>();

    private Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

    /// <summary>
    /// The pooled objects of the last scene went with it, so the pools start empty.
    /// </summary>
    public void InitAllPool()
    {
        pools.Clear();
    }

    public GameObject GetObject(string name, bool ai)
    {
        GameObject go;
        List<GameObject> pool;
        if (pools.TryGetValue(name, out pool) && pool.Count > 0)
        {
            go = pool[pool.Count - 1];
            pool.RemoveAt(pool.Count - 1);
        }
        else
        {
            go = GameObject.Instantiate(ResManager.Instance.LoadPrefab(name) as GameObject);
            // The pool is found again by this name when the object is hidden.
            go.name = name;
        }
        go.SetActive(true);
        if (ai)
        {
            carAIactive.Add(go);
        }
        return go;
    }

    public void HideObjet(GameObject go, bool ai)
    {
        go.SetActive(false);
        if (!pools.ContainsKey(go.name))
        {
            pools.Add(go.name, new List<GameObject>());
        }
        pools[go.name].Add(go);
        if (ai)
        {
            carAIactive.Remove(go);
        }
    }
}
