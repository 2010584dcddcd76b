/*
 * Provides a base log sink whose WriteLog discards output unless a subclass overrides it, and a
 * helper that turns a level into a prefix. DebuggerTarget overrides WriteLog and also discards
 * everything.
 */
namespace tabtoy
{
    // 日志的输出抽象
    public class LogTarget
    {
        public virtual void WriteLog( LogLevel level, string msg )
        {
        }


        public static string LevelToString( LogLevel level )
        {
            switch ( level )
            {
                case LogLevel.Debug:
                    return "tabtoy [Debug] ";
                case LogLevel.Info:
                    return "tabtoy [Info] ";
                case LogLevel.Warnning:
                    return "tabtoy [Warn] ";
                case LogLevel.Error:
                    return "tabtoy [Error] ";
            }

            // Any level other than the four handled cases falls through to the Unknown prefix.
            return "tabtoy [Unknown] ";
        }
    }

    public class DebuggerTarget : LogTarget
    {
        public override void WriteLog( LogLevel level, string msg )
        {
	    }
    }

}
