/*
 * Forwards notification requests to a platform implementation chosen in the constructor, which
 * here is always the Android one. The single shared instance comes from Singleton, and each call
 * is skipped if the inner field is null.
 */
namespace pellanix.platform
{

    public class LocalNotification : Singleton<LocalNotification>, ILocalNotification
    {
        private ILocalNotification localNotification;

        public LocalNotification()
        {
            localNotification = new LocalNotificationAndroid();
        }

        public void CancelNotification(int id)
        {
            if (localNotification!=null)
            {
                localNotification.CancelNotification(id);
            }
        }

        public void SendNotification(int id, int delay, string title, string message, bool repeat)
        {
            if (localNotification!=null)
            {
                localNotification.SendNotification(id, delay, title, message, repeat);
            }
        }
    }
    
}
