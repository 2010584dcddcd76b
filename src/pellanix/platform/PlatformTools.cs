/*
 * A singleton facade that always builds the Android tools object and forwards package installation
 * and on-screen tips to it.
 */
using UnityEngine;

namespace pellanix.platform
{
    public class PlatformTools : Singleton<PlatformTools>, IPlatformTools
    {
        private IPlatformTools platformTools;
        public PlatformTools()
        {
            platformTools = new PlatformToolsAndroid();
        }

        /// <summary>
        /// The path is handed on unchanged, and nothing here checks that the file exists.
        /// </summary>
        public void Install(string path)
        {
            if (platformTools!=null)
            {
                platformTools.Install(path);
            }
        }

        public void ShowTips(string content)
        {
            if (instance != null)
            {
                platformTools.ShowTips(content);
            }
        }
    }
}
