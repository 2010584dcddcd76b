/*
 * Meets the notification interface with a constructor and two methods whose bodies are empty, so
 * calling them has no effect.
 */
using UnityEngine;

namespace pellanix.platform
{
    public class LocalNotificationIOS : ILocalNotification
    {
    

        public  LocalNotificationIOS()
        {
        }

        public void CancelNotification(int id)
        {
        }

        public void SendNotification(int id, int delay, string title, string message, bool repeat)
        {
        }
    }
}
