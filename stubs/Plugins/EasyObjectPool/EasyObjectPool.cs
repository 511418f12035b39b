// Stand-in for the EasyObjectPool plug-in (MarchingBytes). Own code written from the project's callers.
// Pools of objects made from a prefab, by pool name: GetObjectFromPool hands out an object put back earlier or
// a new copy of the pool's prefab, active; ReturnObjectToPool deactivates the object and keeps it under the
// pool for the next call. The editor's pool list is set in a prefab line as its names:
// `prefabPool.poolNames = BoothStandImg MarketBoothPanel` (the prefabs are set by the caller or `@path` lines).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MarchingBytes
{
    [System.Serializable]
    public class PoolInfo
    {
        public string poolName;
        public GameObject prefab;
    }

    public class EasyObjectPool : MonoBehaviour
    {
        public PoolInfo[] poolInfo = new PoolInfo[0];

        private readonly Dictionary<string, Stack<GameObject>> m_Free = new Dictionary<string, Stack<GameObject>>();
        private readonly Dictionary<GameObject, string> m_PoolOf = new Dictionary<GameObject, string>();

        // One pool per name, in order (what the editor's list holds).
        public string[] poolNames
        {
            set { poolInfo = value.Select(strName => new PoolInfo { poolName = strName }).ToArray(); }
        }

        public GameObject GetObjectFromPool(string poolName)
        {
            PoolInfo info = poolInfo.FirstOrDefault(p => p.poolName == poolName);
            if (info == null || info.prefab == null)
            {
                Debug.Log("EasyObjectPool: no pool " + poolName);
                return null;
            }
            Stack<GameObject> free;
            GameObject go = m_Free.TryGetValue(poolName, out free) && free.Count > 0 ? free.Pop() : Instantiate(info.prefab);
            m_PoolOf[go] = poolName;
            go.SetActive(true);
            return go;
        }

        public void ReturnObjectToPool(GameObject go)
        {
            string poolName;
            if (go == null || !m_PoolOf.TryGetValue(go, out poolName))
            {
                return;
            }
            go.SetActive(false);
            go.transform.SetParent(transform);
            if (!m_Free.ContainsKey(poolName))
            {
                m_Free[poolName] = new Stack<GameObject>();
            }
            if (!m_Free[poolName].Contains(go))
            {
                m_Free[poolName].Push(go);
            }
        }
    }
}
