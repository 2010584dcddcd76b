/*
 * Loads an asset from its own asset bundle file under the download folder: the bundle at the path
 * holds one asset named like the file. The bundle is unloaded after the asset is taken out; a
 * missing bundle or asset is logged and the callback gets null.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using pellanix.assets;

namespace pellanix.utils
{
    public class AssetBundleLoader : IAssetLoader
    {
        public IEnumerator LoadAssetAsync<T>(string path, Action<T> callback) where T : class
        {
            AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(path);
            yield return request;
            callback(TakeAsset<T>(request.assetBundle, path));
        }

        public void LoadAsset<T>(string path, Action<T> callback) where T : class
        {
            callback(TakeAsset<T>(AssetBundle.LoadFromFile(path), path));
        }

        T TakeAsset<T>(AssetBundle bundle, string path) where T : class
        {
            if (bundle == null)
            {
                Debug.LogErrorFormat("[AssetBundle] 加载失败：{0}", path);
                return null;
            }
            object obj = bundle.LoadAsset(Path.GetFileNameWithoutExtension(path), typeof(T));
            bundle.Unload(false);
            if (obj == null)
            {
                Debug.LogErrorFormat("[AssetBundle] 资源不存在：{0}", path);
            }
            return obj as T;
        }
    }
}
