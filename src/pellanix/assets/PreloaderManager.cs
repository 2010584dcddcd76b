/*
 * Loads, once at start, the asset bundles that other bundles depend on (as the manifest under
 * FilePathTools.root lists them) and keeps them loaded, so later loads find their dependencies in
 * memory. Progress goes out as LoadingEvent "Preloader".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pellanix.events;

namespace pellanix.assets
{
    public class PreloaderManager : Singleton<PreloaderManager>
    {
        private const string LOADING_TAG = "Preloader";

        // Loaded bundles by their full path.
        private Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

        public void StartPreloader(MonoBehaviour mono, Action onComplate)
        {
            mono.StartCoroutine(Preload(onComplate));
        }

        /// <summary>
        /// Whether the bundle at this path was preloaded.
        /// </summary>
        public bool Contains(string path)
        {
            return bundles.ContainsKey(PathUtils.NormalizePath(path));
        }

        private IEnumerator Preload(Action onComplate)
        {
            AssetBundle manifestBundle = AssetBundle.LoadFromFile(FilePathTools.manifestPath);
            AssetBundleManifest manifest = manifestBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            manifestBundle.Unload(false);

            List<string> dependencies = new List<string>();
            foreach (var name in manifest.GetAllAssetBundles())
            {
                foreach (var dependence in manifest.GetAllDependencies(name))
                {
                    if (!dependencies.Contains(dependence))
                    {
                        dependencies.Add(dependence);
                    }
                }
            }

            for (int i = 0; i < dependencies.Count; i++)
            {
                string path = PathUtils.NormalizePath(FilePathTools.root + "/" + dependencies[i]);
                if (!bundles.ContainsKey(path))
                {
                    Debug.LogFormat("[预加载] {0}", path);
                    bundles.Add(path, AssetBundle.LoadFromFile(path));
                }
                EventDispatcher.instance.DispatchEvent<LoadingEvent>(new LoadingEvent(LOADING_TAG, (float)(i + 1) / dependencies.Count));
                yield return null;
            }
            EventDispatcher.instance.DispatchEvent<LoadingEvent>(new LoadingEvent(LOADING_TAG, 1));
            onComplate?.Invoke();
        }
    }
}
