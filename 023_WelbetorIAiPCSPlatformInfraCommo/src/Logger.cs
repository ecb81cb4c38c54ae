using System;
using System.Diagnostics;
using System.Globalization;

namespace Welbetor.IA.iPCS.Platform.Infra.Common
{
    /// <summary>
    /// The suite's log. Each entry is one line written to the trace, so the listeners set in a
    /// program's configuration (a log file, the console) decide where it goes.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Writes one entry.
        /// </summary>
        public static void SetLog(LogType type, ulong messageNo, string source, string message)
        {
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:yyyy/MM/dd HH:mm:ss.fff} [{1}] {2:X8} {3}: {4}",
                DateTime.Now, type, messageNo, source, message));
        }

        /// <summary>
        /// Writes one entry for an exception, with its type, message and stack.
        /// </summary>
        public static void SetExceptionLog(LogType type, ulong messageNo, string source, Exception exception)
        {
            SetLog(type, messageNo, source, exception.ToString());
        }
    }
}
