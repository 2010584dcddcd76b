/*
 * Gives logging entry points whose bodies are empty, so every call is accepted and has no effect.
 */
namespace BattleDebug
{
    public class Debug
    {

        public static void Log(string message)
        {
        }
        public static void LogFormat(string format, params object[] args)
        {
        }
        public static void LogErrorFormat(string format, params object[] args)
        {
        }
    }
}
