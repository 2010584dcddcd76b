// Stand-in for the Android device's side of the game's Java plug-in: the plug-in classes the code creates through
// AndroidJavaObject by their Java names, as plain C# classes. LocalNotification is the device's notification
// service: it keeps the notifications scheduled on it (and says each on the console, where the device would
// show it when its time comes).
using System;
using System.Collections.Generic;

namespace com.qy.unitylib
{
    public class LocalNotification
    {
        /// <summary>The scheduled notifications by id: "title: message" and the seconds until it shows.</summary>
        public static readonly Dictionary<int, (string text, int delay)> Scheduled = new Dictionary<int, (string, int)>();

        public bool register(int id, string app, string title, string message, int delay, bool repeat)
        {
            lock (Scheduled) Scheduled[id] = (title + ": " + message, delay);
            Console.WriteLine("[device] notification " + id + " in " + delay + "s: " + title + ": " + message);
            return true;
        }

        public bool unregister(int id)
        {
            lock (Scheduled) return Scheduled.Remove(id);
        }
    }
}
