/*
 * Answers asset requests from an in-memory cache, merges requests for the same path into one
 * queued job, and runs queued jobs one at a time from Update. Each job picks a loader by the shape
 * of its path: asset bundle, project data or network. When a job finishes, its result goes into
 * the cache before every merged callback is called. Entries unused for more than RECOVERY_TIME
 * seconds are dropped, checked only when the next queued job starts.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using pellanix.utils;
using System.IO;

namespace pellanix.assets
{

    public class AssetsManager : MonoSingleton<AssetsManager>
    {
        #region Class

        /// <summary>
        /// A cached result with the Time.time of its last use; cache hits refresh time, which keeps
        /// entries in regular use alive.
        /// </summary>
        class CacheObject
        {
            public object obj;
            public float time;

            public CacheObject(object obj, float time)
            {
                this.obj = obj;
                this.time = time;
            }
        }

        /// <summary>
        /// One pending load: its path, the action that starts it, and every callback waiting for
        /// its result.
        /// </summary>
        class LoadData
        {
            public string Path { get; set; }
            public Type ResType { get; set; }

            Action loadHandle;
            Delegate callBackHandle;

            public LoadData(string path)
            {
                Path = path;
            }

            public void SetLoadHandle(Action loadHandle)
            {
                this.loadHandle = loadHandle;
            }

            public void AddCallBackHandle<T>(Action<T> callBack)
            {
                // Requests for the same path chain their callbacks into one multicast delegate, so
                // each is called in request order with the same result.
                callBackHandle = (callBackHandle as Action<T>) + callBack;
            }

            public void StartLoad()
            {
                loadHandle();
            }

            public void OnCallBack<T>(T res)
            {
                (callBackHandle as Action<T>)?.Invoke(res);
            }
        }
        #endregion

        private const int RECOVERY_TIME = 120;

        private bool isLoading = false;
        private IAssetLoader assetBundleLoader;
        private IAssetLoader databaseLoader;
        private IAssetLoader netAssetLoader;

        private Dictionary<string, CacheObject> dicCacheObject = new Dictionary<string, CacheObject>();
        private Queue<LoadData> loadQueue = new Queue<LoadData>();

        public override void Awake()
        {
            base.Awake();
            assetBundleLoader = new AssetBundleLoader();
            netAssetLoader = new AssetLoader();
            databaseLoader = new DataBaseLoader();
        }

        void Update()
        {
            // isLoading is set in LoadAsync's first step, which StartCoroutine runs before
            // returning, so no second job can start in the same frame.
            if (loadQueue.Count > 0 && !isLoading)
            {
                TryClearCache();

                LoadData loadData = loadQueue.Dequeue();
                loadData.StartLoad();
            }
        }

        /// <summary>
        /// 异步加载
        /// </summary>
        /// <typeparam name="T">加载资源格式</typeparam>
        /// <param name="url">资源URL（可为本地或网络）</param>
        /// <param name="callback">加载完成回调</param>
        public void LoadAssetAsync<T>(string url, Action<T> callback)
            where T : class
        {
            string resUrl = url;
            resUrl = PathUtils.NormalizePath(resUrl);

            //缓存中是否存在
            if (callback != null && dicCacheObject.TryGetValue(resUrl, out CacheObject cacheObj)
                && cacheObj != null)
            {
                // A cache hit is answered at once and never queued.
                callback(cacheObj.obj as T);
                cacheObj.time = Time.time;
                return;
            }

            // Only jobs still waiting for the same result type are merged. Once a job is dequeued, a new request for its
            // path queues another load, and AddCache keeps the first stored result.
            foreach (var item in loadQueue)
            {
                if (item.Path == resUrl && item.ResType == typeof(T))
                {
                    item.AddCallBackHandle<T>(callback);
                    return;
                }
            }

            LoadData loadData = new LoadData(resUrl);
            loadData.ResType = typeof(T);
            loadData.AddCallBackHandle<T>(callback);
            // The load is deferred: the coroutine starts only when Update dequeues this job.
            loadData.SetLoadHandle(() =>
            {
                StartCoroutine(LoadAsync<T>(loadData));
            });
            loadQueue.Enqueue(loadData);
        }

        /// <summary>
        /// 同步加载
        /// </summary>
        /// <typeparam name="T">加载资源格式</typeparam>
        /// <param name="url">资源URL（可为本地或网络）</param>
        /// <param name="callback">加载完成回调</param>
        public void LoadAsset<T>(string url, Action<T> callback)
            where T : class
        {
            Debug.LogFormat("[同步加载] url:{0}", url);
            //缓存中是否存在
            if (callback != null && dicCacheObject.TryGetValue(url, out CacheObject cacheObj)
                && cacheObj != null)
            {
                callback(cacheObj.obj as T);
                cacheObj.time = Time.time;
                return;
            }

            // The loader is chosen as for async loads; the network loader refuses direct loads and
            // never calls back.
            IAssetLoader loader = GetLoadType(url);
            loader.LoadAsset<T>(url, callback);
        }

        IEnumerator LoadAsync<T>(LoadData loadData)
            where T : class
        {
            string url = loadData.Path;
            Debug.LogFormat("[异步加载] path：{0}", url);
            isLoading = true;
            IAssetLoader loader = GetLoadType(url);
            // isLoading stays true until the loader's coroutine ends, whether it succeeded or
            // failed; on failure the lambda is not run, so waiting callbacks are not called.
            yield return loader.LoadAssetAsync<T>(url, (res) =>
            {
                AddCache(url, res);
                loadData.OnCallBack<T>(res);
            });
            isLoading = false;
        }


        /// <summary>
        /// Example: an extension-less path under persistentDataPath selects the bundle loader, and
        /// a path under dataPath ending in .png selects the database loader. Anything else goes to
        /// the network loader, including an extension-less path outside persistentDataPath.
        /// </summary>
        private IAssetLoader GetLoadType(string url)
        {
            //资源路径中无后缀-AssetBundle包(url中包含路径:Application.persistentDataPath)
            if ((Path.GetExtension(url) == string.Empty && url.IndexOf(Application.persistentDataPath) != -1))
            {
                return assetBundleLoader;
            }//资源位置位于根目录(url中包含路径:Application.dataPath)
            else if (Path.GetExtension(url) != string.Empty && url.IndexOf(Application.dataPath) != -1)
            {
                return databaseLoader;
            }
            else//网络资源
            {
                return netAssetLoader;
            }
        }

        void AddCache(string path, object obj)
        {
            // The first result stored for a path wins; later ones are ignored.
            if (!dicCacheObject.ContainsKey(path))
            {
                dicCacheObject.Add(path, new CacheObject(obj, Time.time));
            }
        }

        void TryClearCache()
        {
            // Keys are copied first because removing from a Dictionary while enumerating it
            // throws.
            List<string> keys = new List<string>(dicCacheObject.Keys);
            foreach (var key in keys)
            {
                CacheObject cacheObj = dicCacheObject[key];
                // Example: an entry last used at 10 s is removed by the first job that starts
                // after 130 s.
                if (Time.time - cacheObj.time > RECOVERY_TIME)
                {
                    dicCacheObject.Remove(key);
                }
            }
        }
    }
}
