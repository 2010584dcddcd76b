/*
 * Compares the running app version with server-supplied version data, then either drives an app
 * download-and-install flow or hands off to an UpdateAssets check. Prompts go out through
 * onNeedUpdate with a message and the action to run once confirmed: first UpdateApp and, after a
 * verified download, InstallApp. A failed check deletes the file and offers UpdateApp again.
 * CheckOutVerson must run first, because it stores the VersionData that every later step reads.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
/// <summary>
/// app更新
/// </summary>
namespace pellanix.assets
{
    public class UpdateVersion
    {
        private const string APP_NAME = "Install";
        /// <summary>                                                                                    
        /// 本地版本号                                                                                   
        /// </summary>  
        private string localVersion;

        public event Action onComplate;
        
        public event NeedUpdateHandle onNeedUpdate;
        /// <summary>
        /// app保存地址
        /// </summary>
        private string appSavePath;
        private VersionData versionData;

        public UpdateVersion()
        {
            localVersion = Application.version;
        }
        
        public void CheckOutVerson(VersionData data)
        {
            versionData = data;
            if (NeedUpdate(localVersion, data.AppVersion))
            {
                OnNeedUpdate();
            }
            else
            {
                UpdateAssets();
            }
        }

        /// <summary>
        /// 验证app版本号
        /// 89.0.11
        /// </summary>
        /// <param name="localVer"></param>
        /// <param name="netVer"></param>
        /// <returns></returns>
        private bool NeedUpdate(string localVer, string netVer)
        {
            Debug.LogFormat("[版本更新] 本地版本:{0} 商店版本:{1}", localVer, netVer);
            // Missing versions or a different segment count force an update, so "1.2" against
            // "1.2.0" counts as outdated.
            if (string.IsNullOrEmpty(localVer) || string.IsNullOrEmpty(netVer))
            {
                return true;
            }
            var locals = localVer.Split('.');
            var nets = netVer.Split('.');
            if (locals.Length != nets.Length)
            {
                return true;
            }
            // Segments are compared left to right and the first difference decides. Local 89.0.11
            // against 89.1.0 updates at the second segment, while 90.0.0 against 89.9.9 stops at
            // the first. A segment that fails to parse on either side is skipped, and equal
            // versions fall through to false.
            for (int i = 0; i < locals.Length; i++)
            {
                int lv, nv;
                if (int.TryParse(locals[i], out lv) && int.TryParse(nets[i], out nv))
                {
                    if (lv < nv)
                    {
                        Debug.Log("[版本更新] 需要更新App");
                        return true;
                    }
                    if (lv > nv)
                    {
                        break;
                    }
                }
            }
            Debug.Log("[版本更新] 不需要更新App");
            return false;
        }
        
        private void UpdateApp()
        {
            DownLoadApp();
        }

        private void DownLoadApp()
        {
            var appUrl = versionData.AppPath;
            // Every attempt uses this same path under the local root.
            appSavePath = FilePathTools.localRootPath + "/" + APP_NAME;
            MonoSingleton<DownLoadManager>.instance.DownLoad(appUrl, appSavePath, (ret) =>
            {
                // Install is offered only when the download reports success and the hash check
                // passes. Otherwise the file is removed and a retry through UpdateApp is offered.
                if (ret && VerifyApp(appSavePath))
                {
                    OnNeedInstall();
                }
                else
                {
                    Debug.LogError("[版本更新] App文件MD5校验失败");
                    if (File.Exists(appSavePath))
                    {
                        File.Delete(appSavePath);
                    }
                    if (onNeedUpdate != null)
                    {
                        onNeedUpdate("下载文件校验失败，重新下载", UpdateApp);
                    }
                }
            }, "DownLoadApk");
        }

        private bool VerifyApp(string path)
        {
            // An empty expected hash skips the check and accepts the file.
            if (string.IsNullOrEmpty(versionData.AppMD5))
            {
                return true;
            }
            if (!File.Exists(path))
            {
                return false;
            }
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(path))
            {
                // The hash becomes uppercase hex without dashes and is compared case-insensitively
                // against the trimmed expected value.
                var hash = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "");
                return string.Equals(hash, versionData.AppMD5.Trim(), StringComparison.OrdinalIgnoreCase);
            }
        }

        private void InstallApp()
        {
            Singleton<pellanix.platform.PlatformTools>.instance.Install(appSavePath);
        }

        private void UpdateAssets()
        {
            UpdateAssets up = new UpdateAssets();
            // The asset updater gets the delegates subscribed at this moment, so its completion
            // and prompts reach the current listeners; handlers added after this call are not
            // forwarded.
            up.onComplate += onComplate;
            up.onNeedUpdate += onNeedUpdate;
            up.CheckOutVersion(versionData);
        }

        private void OnNeedUpdate()
        {
            if (onNeedUpdate != null)
            {
                string content = string.Format("当前版本：{0}\n最新版本：{1}\napp版本过低，下载安装",
                    Application.version, versionData.AppVersion);
                onNeedUpdate(content,UpdateApp);
            }
        }

        private void OnNeedInstall()
        {
            if (onNeedUpdate != null)
            {
                string content = "下载完毕，请确认安装";
                onNeedUpdate(content,InstallApp);
            }
        }
        
        private void WriteFile(string path, byte[] data)
        {
            // Creates the target's directory if it is missing, then creates or overwrites the file
            // and writes all the bytes.
            FileInfo fileInfo = new FileInfo(path);
            DirectoryInfo dir = fileInfo.Directory;
            if (!dir.Exists)
            {
                dir.Create();
            }

            FileStream filesm = fileInfo.Create();
            filesm.Write(data, 0, data.Length);
            filesm.Flush();
            filesm.Close();
        }
    }
    public class VersionData
    {
        /// <summary>
        /// 最新App版本，如有不同需打开商店下载
        /// </summary>
        public string AppVersion { get; set; }
        public string ResVersion { get; set; }
        public string ResPath { get; set; }
        public string TrackViewUrl { get; set; }
        public string AppPath { get; set; }
        public int FileSizeBytes { get; set; }
        public string AppMD5 { get; set; }
    }
}
