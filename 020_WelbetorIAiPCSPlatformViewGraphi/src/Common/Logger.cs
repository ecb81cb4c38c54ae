/*
 * Gives the data link code one shared log from the logging library, with helpers for trace,
 * debug-build-only and exception entries.
 */
using System;
using System.Diagnostics;
using Dotnet.Commons.Logging;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// The log of the data link engine.
    /// </summary>
    public static class Logger
    {
        private static readonly ILog instance = LogFactory.GetLogger("Welbetor.IA.iPCS.Platform.View.Graphic.DataLink");

        public static ILog Instance
        {
            get { return instance; }
        }

        public static void WriteTrace(string message)
        {
            // Skips the call when trace level is off.
            if (instance.IsTraceEnabled)
            {
                instance.Trace(message);
            }
        }

        /// <summary>
        /// Calls are dropped at compile time unless DEBUG is defined, arguments included.
        /// </summary>
        [Conditional("DEBUG")]
        public static void WriteDebugBuildOnly(string message)
        {
            instance.Debug(message);
        }

        /// <summary>
        /// Logs an exception with each of its inner exceptions.
        /// </summary>
        public static void LogExceptionExtensively(Exception exception)
        {
            // Walks the InnerException chain outermost first: a wrapper around one cause gives two
            // error entries.
            for (Exception e = exception; e != null; e = e.InnerException)
            {
                instance.Error(e.GetType().FullName + ": " + e.Message + Environment.NewLine + e.StackTrace, e);
            }
        }
    }
}
