/*
 * Schedules and cancels notifications by calling register and unregister on a Java object created
 * once in the constructor. Each Java call returns a bool that is logged only when true; a false
 * result is dropped, and the caller is not told.
 */
using UnityEngine;

namespace pellanix.platform
{
    public class LocalNotificationAndroid : ILocalNotification
    {

        private AndroidJavaObject javaObj;

        public LocalNotificationAndroid()
        {
            javaObj = new AndroidJavaObject("com.qy.unitylib.LocalNotification");
        }

        public void CancelNotification(int id)
        {
            bool result = javaObj.Call<bool>("unregister", id);
            if (result)
            {
                Debug.LogFormat("{0}调用成功", "unregister");
            }
        }

        public void SendNotification(int id, int delay, string title, string message, bool repeat)
        {
            // A negative delay schedules nothing and never reaches Java.
            if (delay < 0)
            {
                return;
            }
            bool result = javaObj.Call<bool>("register", id, Application.productName, title ,message, delay, repeat);
            if (result)
            {
                Debug.LogFormat("{0}调用成功", "register");
            }
        }
    }
}
