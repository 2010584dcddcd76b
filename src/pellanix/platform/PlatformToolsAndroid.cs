/*
 * Calls installAPK and showToast on a Java helper object created once per instance, passing the
 * string through unchanged. Each Java call returns a bool that is logged only when true; these
 * methods return void, so callers never see a failure.
 */
using UnityEngine;

namespace pellanix.platform
{
    public class PlatformToolsAndroid : IPlatformTools
    {

        private AndroidJavaObject javaObj;

        public PlatformToolsAndroid()
        {
            javaObj = new AndroidJavaObject("com.qy.unitylib.PlatformTools");
        }


        public void Install(string path)
        {
            bool result = javaObj.Call<bool>("installAPK", path);
            if (result)
            {
                Debug.LogFormat("[平台工具] {0}调用成功", "installAPK");
            }
        }

        public void ShowTips(string content)
        {
            bool result = javaObj.Call<bool>("showToast", content);
            if (result)
            {
                Debug.LogFormat("[平台工具] {0}调用成功", "showToast");
            }
        }
    }
}
