/*
 * Loads scenes by passing through a transition scene. Each hop loads the new scene additively,
 * makes it active, runs an optional callback, waits for a delay or a loading-progress event, then
 * unloads the scene that was active before. LoadScene stores the request in loadData and picks a
 * path. Without asset bundles, Single requests go through the transition and Additive ones just
 * load. With asset bundles, names matching a SceneEnum member take the transition path directly.
 * Other names first load their bundle and its dependencies, then run OnLoadScene, which reads
 * loadData back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pellanix.events;
using UnityEngine.SceneManagement;

namespace pellanix {
    /// <summary>
    /// 场景管理
    /// </summary>
    public class SceneManager : MonoSingleton<SceneManager>, ISceneManager {
        /// <summary>
        /// Set by LOADING_PROGRESS events and reset to 0 before each wait; reaching 1 ends the wait
        /// early.
        /// </summary>
        private  float progress = 0f;
        private struct LoadData
        {
            public string toScene;
            public string transitionScene;
            public float delay;
            /// <summary>
            /// Runs after the target scene becomes active, before the delay wait and before the
            /// previous scene unloads.
            /// </summary>
            public System.Action onLoadComplate;
            public LoadSceneMode mode;
        }

        /// <summary>
        /// Returns the coroutine that loads the scene, so LoadSceneAsset can yield on it and unload
        /// bundles only after it ends.
        /// </summary>
        private delegate IEnumerator OnLoadAssetBundleComplate();

        private float waitTag = 0f;
        /// <summary>
        /// Holds the latest request; OnLoadScene reads it once the bundle is loaded, so a newer
        /// LoadScene call made in between changes what it loads.
        /// </summary>
        private LoadData loadData;

        /// <summary>
        /// Static, so the manifest is loaded once and then shared by every later bundle load.
        /// </summary>
        private static AssetBundleManifest manifest = null;

        public override void Awake()
        {
            EventDispatcher.instance.AddEventListener<LoadingEvent>("LOADING_PROGRESS", OnUpdateProgress);
            base.Awake();
        }
        public override void OnDestroy()
        {
            EventDispatcher.instance.RemoveEventListener<LoadingEvent>("LOADING_PROGRESS", OnUpdateProgress);
            base.OnDestroy();
        }
        private void OnUpdateProgress(LoadingEvent evt)
        {
            progress = evt.progress;
        }

        /// <summary>
        /// 加载场景
        /// </summary>
        public void LoadScene(SceneEnum to, SceneEnum transition = SceneEnum.Loading, LoadSceneMode mode = LoadSceneMode.Single, float delay = 0f, System.Action onLoadComplate = null)
        {
            LoadData data = new LoadData
            {
                toScene = to.ToString(),
                transitionScene = transition.ToString(),
                delay = delay,
                onLoadComplate = onLoadComplate,
                mode = mode,
            };

            LoadScene(data);
        }
        public void LoadScene(string toName, SceneEnum transition = SceneEnum.Loading, LoadSceneMode mode = LoadSceneMode.Single, float delay = 0f, System.Action onLoadComplate = null)
        {
            LoadData data = new LoadData
            {
                toScene = toName,
                transitionScene = transition.ToString(),
                delay = delay,
                onLoadComplate = onLoadComplate,
                mode = mode,
            };

            LoadScene(data);
        }

        public void UnLoadScene(string scene)
        {
            // The returned operation is not awaited, so this returns before the scene is gone.
            UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(scene);
        }


        /// <summary>
        /// 加载场景
        /// </summary>
        private void LoadScene(LoadData data)
        {
            loadData = data;
            if (GameSetting.isUseAssetBundle)
            {
                // Names matching a SceneEnum member load without a bundle and always go through
                // the transition, whatever mode was asked for; any other name is loaded from its
                // bundle.
                foreach(SceneEnum item in System.Enum.GetValues(typeof(SceneEnum)))
                {
                    if(data.toScene == item.ToString())
                    {
                        StartCoroutine(LoadSceneSingle(data));
                        return;
                    }
                }
                StartCoroutine(LoadSceneAsset(data.toScene, OnLoadScene));
                return;
            }
            else
            {
                if (data.mode == LoadSceneMode.Single)
                {
                    StartCoroutine(LoadSceneSingle(data));
                }
                else
                {
                    // Additive loads skip the transition scene, the delay and onLoadComplate.
                    StartCoroutine(LoadSceneAdditive(data.toScene));

                }
                return;
            }
        }

        /// <summary>
        /// 加载不叠加新场景
        /// </summary>
        private IEnumerator LoadSceneSingle(LoadData loadData)
        {
            // There are two hops. First the transition scene replaces the current one with no
            // delay or callback. Then the target replaces the transition scene, using the
            // request's delay and callback.
            yield return LoadSceneSingle(loadData.transitionScene, 0f, null);
            yield return LoadSceneSingle(loadData.toScene, loadData.delay, loadData.onLoadComplate);
        }

        /// <summary>
        /// 加载不叠加场景
        /// </summary>
        private IEnumerator LoadSceneSingle(string name, float delay, System.Action onLoadComplate)
        {
            // Captured before loading, because SetActiveScene below changes what GetActiveScene
            // returns, and this earlier scene is the one to unload.
            Scene lastScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
            yield return LoadSceneAdditive(name);

            UnityEngine.SceneManagement.SceneManager.SetActiveScene(UnityEngine.SceneManagement.SceneManager.GetSceneByName(name));
            Debug.LogFormat("[场景] 加载场景 {0} 完成", name);
            yield return null;

            if (onLoadComplate != null) onLoadComplate();

            waitTag = Time.unscaledTime;
            progress = 0f;
            // Ends when delay seconds of unscaled time pass or progress reaches 1, whichever comes
            // first. With delay 2 and a progress of 1 arriving after 0.5 s, it ends at 0.5 s. With
            // delay 0 it does not wait at all. Unscaled time keeps it running when timeScale is 0.
            while (Time.unscaledTime - waitTag < delay && progress < 1f)
            {
                yield return null;
            }
           

            AsyncOperation asyncLoad = UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(lastScene);
            Debug.LogFormat("[场景] 移除场景 {0}", lastScene.name);
            yield return asyncLoad;

        }

        /// <summary>
        /// 加载叠加场景
        /// </summary>
        private IEnumerator LoadSceneAdditive(string name)
        {
            AsyncOperation asyncLoad = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(name, LoadSceneMode.Additive);
            yield return asyncLoad;
        }

        private IEnumerator OnLoadScene()
        {
            LoadData data = loadData;
            if (data.mode == LoadSceneMode.Single)
            {
                yield return LoadSceneSingle(loadData);
            }
            else
            {
                yield return LoadSceneAdditive(data.toScene);
            }
        }

        /// <summary>
        /// 加载场景ab包数据
        /// </summary>
        private IEnumerator LoadSceneAsset(string name, OnLoadAssetBundleComplate onLoadComplate)
        {
            string path = FilePathTools.GetScenePath(name);
            path = PathUtils.NormalizePath(path);
            Debug.LogFormat("[场景] 加载场景AB数据:{0}", path);
            string assetBundleName = PathUtils.GetAssetBundleNameWithPath(path, FilePathTools.root);
            LoadManifest();
            // Dependency names are relative to FilePathTools.root, so each is joined to root.
            // Paths the preloader already holds are skipped, so they are neither loaded nor
            // unloaded here.
            var dependencies = manifest.GetAllDependencies(assetBundleName);
            List<AssetBundle> assetbundleList = new List<AssetBundle>();
            foreach (var dependente in dependencies)
            {
                var dependentPath = FilePathTools.root + "/" + dependente;
                if (Singleton<GameMainManager>.instance.preloader.Contains(dependentPath))
                {
                    continue;
                }
                Debug.LogFormat("[场景] 开始加载依赖资源:{0}", dependentPath);
                assetbundleList.Add(AssetBundle.LoadFromFile(dependentPath));
            }
            AssetBundle assetBundle = null;
            Debug.LogFormat("[场景] 开始加载目标资源:{0}", path);
            assetBundle = AssetBundle.LoadFromFile(path);
            // The target bundle goes first in the list; every bundle here is unloaded after the
            // scene load ends.
            assetbundleList.Insert(0, assetBundle);

            // Yields on the nested loading coroutine, so the bundles stay loaded until that
            // coroutine finishes.
            yield return onLoadComplate();
            UnloadAssetbundle(assetbundleList);
        }

        /// <summary>
        /// 加载场景的Manifest
        /// </summary>
        private void LoadManifest()
        {

            if(manifest == null)
            {
                string manifestPath = FilePathTools.manifestPath;
                Debug.Log("[场景] 开始加载Manifest:" + manifestPath);
                AssetBundle manifestbundle = AssetBundle.LoadFromFile(manifestPath);

                manifest = manifestbundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
                // Unload(false) frees the bundle but keeps the loaded manifest object that the
                // static field goes on using.
                manifestbundle.Unload(false);
            }
            

        }

        private void UnloadAssetbundle(List<AssetBundle> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Passing false keeps objects already loaded from the bundle alive.
                list[i].Unload(false);
            }
            list.Clear();
        }
    }
} // namespace pellanix
