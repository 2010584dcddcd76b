/*
 * Named pools of prefab copies. Each PoolInfo becomes a Pool that makes poolSize copies up front
 * (under this transform, switched off); Spawn takes a free copy out (making one more unless the
 * pool is fixedSize) and Despawn, or the copy's own PoolObject.Despawn, puts it back.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LanlaFen.Utils
{
    /// <summary>
    /// Holds the free copies of one PoolInfo's prefab. Copies that are out are not listed here;
    /// only their PoolObject points back to this pool, through MyPool.
    /// </summary>
    public class Pool
    {
        public EasyObjectPool myParent;

        private PoolInfo info;
        private Transform root;
        /// <summary>
        /// Holds only copies that are switched off and back under root. As a stack, it hands out
        /// the copy returned last first.
        /// </summary>
        private Stack<PoolObject> freeObjects = new Stack<PoolObject>();

        public Pool(EasyObjectPool parent, PoolInfo info, Transform root)
        {
            this.myParent = parent;
            this.info = info;
            this.root = root;
            for (int i = 0; i < info.poolSize; i++)
            {
                // Return switches each new copy off and stacks it, so poolSize 3 starts the pool
                // with 3 free, inactive copies. A poolSize of 0 or less makes none.
                Return(Create());
            }
        }

        public PoolObject NextAvailableObject()
        {
            if (freeObjects.Count > 0)
            {
                return freeObjects.Pop();
            }
            // With fixedSize the pool never grows. Once every copy is out, this logs and returns
            // null, and Spawn passes that null on.
            if (info.fixedSize)
            {
                Debug.LogErrorFormat("[Pool] {0} 已用完", info.poolName);
                return null;
            }
            return Create();
        }

        public void Return(PoolObject po)
        {
            po.isPooled = true;
            // Passing false keeps the copy's local transform values, not its world position, while
            // it moves back under root.
            po.transform.SetParent(root, false);
            po.gameObject.SetActive(false);
            freeObjects.Push(po);
        }

        private PoolObject Create()
        {
            GameObject go = Object.Instantiate(info.prefab, root, false);
            go.name = info.prefab.name;
            // Reuses a PoolObject the prefab already carries, else adds one. poolName and MyPool
            // tie the copy to this pool, so Despawn can find it.
            PoolObject po = go.GetComponent<PoolObject>() ?? go.AddComponent<PoolObject>();
            po.poolName = info.poolName;
            po.MyPool = this;
            return po;
        }
    }

    public class EasyObjectPool : MonoBehaviour
    {
        public PoolInfo[] poolInfo;

        private Dictionary<string, Pool> poolDictionary = new Dictionary<string, Pool>();

        protected virtual void Awake()
        {
            CreatePools();
        }

        protected virtual void CreatePools()
        {
            foreach (var info in poolInfo)
            {
                // Assigning by key means a later PoolInfo with the same poolName replaces the
                // earlier pool here, though that pool's copies stay under this transform.
                poolDictionary[info.poolName] = new Pool(this, info, transform);
            }
        }

        public T Spawn<T>(string poolName) where T : Component
        {
            Pool pool;
            if (!poolDictionary.TryGetValue(poolName, out pool))
            {
                Debug.LogErrorFormat("[Pool] 没有 {0}", poolName);
                return null;
            }
            PoolObject po = pool.NextAvailableObject();
            if (po == null)
            {
                return null;
            }
            // Clearing isPooled marks the copy as out. Despawn checks this flag, so a second
            // Despawn of the same object does nothing.
            po.isPooled = false;
            po.gameObject.SetActive(true);
            return po.GetComponent<T>();
        }

        public void Despawn(GameObject obj)
        {
            PoolObject po = obj.GetComponent<PoolObject>();
            // Objects with no PoolObject, or already returned, are ignored, so no copy is pushed
            // onto a free stack twice.
            if (po == null || po.isPooled)
            {
                return;
            }
            po.MyPool.Return(po);
        }
    }
}
