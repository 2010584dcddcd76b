/*
 * The local notification calls each platform implements: schedule one after a delay, or cancel it.
 */
namespace pellanix.platform
{
    public interface ILocalNotification
    {
        void CancelNotification(int id);
        void SendNotification(int id, int delay, string title, string message, bool repeat);
    }
}
