// Stand-in for the EasyObjectPool plug-in (MarchingBytes): pools of objects made from a prefab, by pool name.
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

        public GameObject GetObjectFromPool(string poolName)
        {
            return null;
        }

        public void ReturnObjectToPool(GameObject go)
        {
        }
    }
}
