/*
 * Fetches one asset with UnityWebRequest and hands it to the callback. When CacheManager has a
 * local copy of the URL, it reads that copy instead. The downloaded bytes become a texture, an
 * asset bundle, text or raw bytes, depending on T. Only the coroutine form loads anything; the
 * direct form just logs an error.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace pellanix.assets
{
    /// <summary>
    /// 网络资源加载器
    /// </summary>
    public class AssetLoader : IAssetLoader
    {
        public IEnumerator LoadAssetAsync<T>(string url, Action<T> callback)
            where T : class
        {
            //本地是否有缓存文件
            string resUrl = url;
            // A non-empty local path means the file was cached earlier, so the request reads that
            // copy, while url stays the original key for caching.
            string localPath = CacheManager.instance.GetLocalPath(url);
            if (!string.IsNullOrEmpty(localPath))
            {
                resUrl = localPath;
            }

            resUrl = PathUtils.NormalizePath(resUrl);
            using (UnityWebRequest www = UnityWebRequest.Get(resUrl))
            {
                yield return www.SendWebRequest();

                Type type = typeof(T);
                if (!(www.isHttpError || www.isNetworkError))
                {
                    object obj = null;
                    if (type == typeof(Texture2D) || type == typeof(Texture))
                    {
                        // The 4x4 size is only a starting size; LoadImage replaces it with the
                        // decoded image's dimensions.
                        Texture2D texture2d = new Texture2D(4, 4);
                        texture2d.LoadImage(www.downloadHandler.data);
                        obj = texture2d;
                    }
                    else if (type == typeof(AssetBundle))
                    {
                        obj = AssetBundle.LoadFromMemory(www.downloadHandler.data);
                    }
                    else if (type == typeof(string) || type == typeof(TextAsset))
                    {
                        obj = type == typeof(TextAsset) ? (object)new TextAsset(www.downloadHandler.text) : www.downloadHandler.text;
                    }
                    else
                    {
                        obj = www.downloadHandler.data;
                    }

                    // Bytes are cached only when they came from the network, keyed by the original
                    // url, so a load served from the local copy is not stored again.
                    if (resUrl.IndexOf("http://") > -1 || resUrl.IndexOf("https://") > -1)
                    {
                        CacheManager.instance.AddCache(url, www.downloadHandler.data);
                    }
                    callback(obj as T);
                }
                else
                {
                    // On failure only this log is written; the callback is not called.
                    Debug.LogErrorFormat("[Asset加载] 网络资源加载错误：{0} error:{1}", url, www.error);
                }
            }
        }

        public void LoadAsset<T>(string path, Action<T> callback)
            where T : class
        {
            // The callback is never invoked by this form.
            Debug.LogError("[Asset加载] 网络资源不能使用同步加载");
        }
    }
}
