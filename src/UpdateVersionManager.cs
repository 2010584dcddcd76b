/*
 * Checks the app version in two HTTP steps: a lookup request gives the address of a version file,
 * which is fetched and copied into VersionData. The server list path is set from that file before
 * UpdateVersion compares versions. A missing response at either step calls the need-update handler
 * with a message and UpdateVersionData as the retry. CheckOutVersion must run first, since it
 * stores the handler that failures call.
 */
using pellanix;
using TalnoTor;
using UnityEngine;
using pellanix.assets;

public class UpdateVersionManager : Singleton<UpdateVersionManager>
{
    VersionData versionData;
    UpdateVersion updateVersion;
    NeedUpdateHandle onNeedUpdate;

    public UpdateVersionManager()
    {
        updateVersion = new UpdateVersion();
    }

    public void CheckOutVersion(System.Action onComplate, NeedUpdateHandle onNeedUpdate)
    {
        // Handlers are added with +=, so each call to CheckOutVersion registers them once more.
        updateVersion.onComplate += onComplate;
        updateVersion.onNeedUpdate += onNeedUpdate;
        this.onNeedUpdate = onNeedUpdate;



        UpdateVersionData();

    }

    void UpdateVersionData()
    {

        string url = GameSetting.CheckVersionUrl;

        MonoSingleton<HttpProxy>.instance.SendGetRequest<LookUpData>(url, (ret, res) =>
        {
            // Only a null response is treated as failure here.
            if (res == null)
            {
                // Passing UpdateVersionData as the retry lets the handler restart the check from
                // the lookup step.
                onNeedUpdate("版本检查失败，请检查网络后重试", UpdateVersionData);
                return;
            }

            string timeSpan = res.URL;
            MonoSingleton<HttpProxy>.instance.SendGetRequest<NetVersion>(timeSpan, (vret,vres) =>
            {
                if (vres == null)
                {
                    onNeedUpdate("版本检查失败，请检查网络后重试", UpdateVersionData);
                    return;
                }

                versionData = new VersionData()
                {
                    AppVersion = vres.clientVersion,
                    ResVersion = vres.resVersion,
                    AppPath = vres.androidAppURL,
                    ResPath = FilePathTools.GetDownLoadResPath(vres.resPath),
                    TrackViewUrl = vres.trackViewURL,
                    FileSizeBytes = vres.fileSizeBytes,
                };
                // LoginManager reads this path when it fetches the server list, so the version
                // check has to finish before that fetch.
                GameSetting.serverPath = vres.serverIPListUrl;
                updateVersion.CheckOutVerson(versionData);
            });

        });
    }



    /// <summary>
    /// Response of the lookup request; URL is the address of the version file.
    /// </summary>
    public class LookUpData
    {
        public string URL;
        public string Error;
    }


    /// <summary>
    /// 版本文件解析
    /// </summary>
    public class NetVersion
    {

        public string lauguage;
        public string serverIPListUrl;
        public string clientVersion;
        public string serverVersion;
        public string resVersion;
        public int fileSizeBytes;
        public string androidAppURL;
        public string resPath;
        public string trackViewURL;

    }





}
