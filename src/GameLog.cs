/*
 * The game's log. Log and LogError go to the engine's console and, once CreateOutDoc has opened it,
 * to a text file under Application.persistentDataPath (GameStarter turns the engine's logging off, so
 * the file is then the record). Safe to call from any thread.
 */
using System;
using System.IO;
using UnityEngine;

public static class GameLog
{
    private static readonly object lock_ = new object();
    private static StreamWriter outDoc_;

    public static void Log(string msg)
    {
        Debug.Log(msg);
        Write("LOG", msg);
    }

    public static void LogError(string msg)
    {
        Debug.LogError(msg);
        Write("ERROR", msg);
    }

    /// <summary>
    /// Opens (anew) the log file numbered docIndex, GameLog_{docIndex}.txt.
    /// </summary>
    public static void CreateOutDoc(int docIndex)
    {
        string path = Path.Combine(Application.persistentDataPath, string.Format("GameLog_{0}.txt", docIndex));
        lock (lock_)
        {
            if (null != outDoc_)
            {
                outDoc_.Dispose();
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            outDoc_ = new StreamWriter(path, false);
            outDoc_.AutoFlush = true;
        }
    }

    private static void Write(string level, string msg)
    {
        lock (lock_)
        {
            if (null != outDoc_)
            {
                outDoc_.WriteLine(string.Format("{0:HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, msg));
            }
        }
    }
}
