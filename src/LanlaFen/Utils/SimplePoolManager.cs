/*
 * Holds serializable pool settings and a component that marks pooled objects. Despawn passes the
 * object to the parent of its pool and does nothing when no pool is set.
 */
using System;
using UnityEngine;

namespace LanlaFen.Utils
{
	[Serializable]
	public class PoolInfo
	{
		public string poolName;
		public GameObject prefab;
		public int poolSize;
		public bool fixedSize;
	}

    public class PoolObject : MonoBehaviour
    {
		public string poolName;
        public bool isPooled;

        public Pool MyPool;

        public void Despawn()
        {
            if (MyPool != null)
            {
                MyPool.myParent.Despawn(gameObject);
            }
        }
    }
}
