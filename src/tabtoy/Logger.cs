/*
 * The table logger: formats a line and hands it, with its level, to each target. A new logger writes to
 * a DebuggerTarget.
 */
using System.Collections.Generic;

namespace tabtoy
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warnning,
        Error,
    }

    public class Logger
    {
        List<LogTarget> _targets = new List<LogTarget>();

        public Logger( )
        {
            _targets.Add( new DebuggerTarget( ) );
        }

        public void ErrorLine( string fmt, params object[] args )
        {
            WriteLine( LogLevel.Error, string.Format( fmt, args ) );
        }

        void WriteLine( LogLevel level, string msg )
        {
            foreach ( var target in _targets )
            {
                target.WriteLog( level, msg );
            }
        }
    }
}
