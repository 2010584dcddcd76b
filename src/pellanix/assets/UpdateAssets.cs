/*
 * The asset update after the app version check: fetches the asset bundle manifest at the version
 * data's ResPath, downloads into FilePathTools.localRootPath (under persistentDataPath) every
 * bundle it names that is missing there or whose hash differs from the local manifest's, then
 * writes the new manifest beside them and completes. Progress goes out as LoadingEvent
 * "UpdateAssets"; a failed download asks, through onNeedUpdate, to try again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using pellanix.events;

namespace pellanix.assets
{
    /// <summary>
    /// Asks the player about an update: the message, and what to run when they agree.
    /// </summary>
    public delegate void NeedUpdateHandle(string content, Action handle);

    public class UpdateAssets
    {
        private const string LOADING_TAG = "UpdateAssets";

        public event Action onComplate;

        public event NeedUpdateHandle onNeedUpdate;

        private VersionData versionData;

        public void CheckOutVersion(VersionData data)
        {
            versionData = data;
            string manifestUrl = FilePathTools.GetManifestPath(data.ResPath);
            MonoSingleton<DownLoadManager>.instance.DownLoad(manifestUrl, (ret, bytes) =>
            {
                if (!ret)
                {
                    OnFail();
                    return;
                }
                DownLoadAssets(bytes);
            });
        }

        private void DownLoadAssets(byte[] manifestBytes)
        {
            AssetBundle netBundle = AssetBundle.LoadFromMemory(manifestBytes);
            AssetBundleManifest netManifest = netBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            netBundle.Unload(false);

            AssetBundleManifest localManifest = null;
            if (File.Exists(FilePathTools.manifestPath))
            {
                AssetBundle localBundle = AssetBundle.LoadFromFile(FilePathTools.manifestPath);
                localManifest = localBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
                localBundle.Unload(false);
            }

            List<string> names = new List<string>();
            foreach (var name in netManifest.GetAllAssetBundles())
            {
                if (localManifest == null
                    || !localManifest.GetAssetBundleHash(name).Equals(netManifest.GetAssetBundleHash(name))
                    || !File.Exists(FilePathTools.localRootPath + "/" + name))
                {
                    names.Add(name);
                }
            }
            Debug.LogFormat("[资源更新] 版本:{0} 需要下载 {1} 个文件", versionData.ResVersion, names.Count);

            if (names.Count == 0)
            {
                Complate(manifestBytes);
                return;
            }

            int count = 0;
            bool failed = false;
            foreach (var name in names)
            {
                string url = versionData.ResPath + "/" + name;
                string savePath = FilePathTools.localRootPath + "/" + name;
                MonoSingleton<DownLoadManager>.instance.DownLoad(url, savePath, (ret) =>
                {
                    count++;
                    failed |= !ret;
                    EventDispatcher.instance.DispatchEvent<LoadingEvent>(new LoadingEvent(LOADING_TAG, (float)count / names.Count));
                    if (count < names.Count)
                    {
                        return;
                    }
                    if (failed)
                    {
                        OnFail();
                    }
                    else
                    {
                        Complate(manifestBytes);
                    }
                });
            }
        }

        private void Complate(byte[] manifestBytes)
        {
            // The manifest is written last, so an update broken off is done again next time.
            IOUtils.WriteFile(FilePathTools.manifestPath, manifestBytes);
            EventDispatcher.instance.DispatchEvent<LoadingEvent>(new LoadingEvent(LOADING_TAG, 1));
            if (onComplate != null)
            {
                onComplate();
            }
        }

        private void OnFail()
        {
            Debug.LogError("[资源更新] 下载资源失败");
            if (onNeedUpdate != null)
            {
                onNeedUpdate("资源下载失败，请检查网络后重试", () => CheckOutVersion(versionData));
            }
        }
    }
}
