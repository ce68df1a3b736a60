using System.Collections.Generic;
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：UT_PrefabPoolManager
 * 功能说明：预制体对象池
//-------------------------------------------*/
public class UT_PrefabPoolManager
{
    public enum PrefabType
    {
        PT_MODEL,
    }

    private static UT_PrefabPoolManager instance;
    public static UT_PrefabPoolManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UT_PrefabPoolManager();
            }
            return instance;
        }
    }

    private Dictionary<string, List<GameObject>> _Pool = new Dictionary<string, List<GameObject>>();

    public Object Alloc(PrefabType prefabType, string prefabName)
    {
        List<GameObject> pool = null;
        if (_Pool.TryGetValue(prefabType + "/" + prefabName, out pool))
        {
            // Pooled objects destroyed elsewhere are dropped.
            pool.RemoveAll(go => go == null);
            if (pool.Count > 0)
            {
                GameObject pooled = pool[0];
                pool.RemoveAt(0);
                LC_Helper.SetActive(pooled, true);
                return pooled;
            }
        }
        GameObject newObject = GameObject.Instantiate(Resources.Load(prefabName) as GameObject);
        newObject.name = prefabName;
        return newObject;
    }

    public void Dealloc(PrefabType prefabType, GameObject go, bool bHide)
    {
        if (go == null)
        {
            return;
        }
        string key = prefabType + "/" + go.name;
        if (!_Pool.ContainsKey(key))
        {
            _Pool[key] = new List<GameObject>();
        }
        if (bHide)
        {
            LC_Helper.SetActive(go, false);
        }
        _Pool[key].Add(go);
    }
}
