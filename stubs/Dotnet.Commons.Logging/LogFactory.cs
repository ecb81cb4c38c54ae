// Stand-in for Dotnet.Commons.Logging.LogFactory of the outside logging library (no registry serves it):
// hands out one Impl.TraceLogger per log name.
using System.Collections.Generic;
using Dotnet.Commons.Logging.Impl;

namespace Dotnet.Commons.Logging
{
    /// <summary>
    /// Gives the log of a name; the same name always gives the same log.
    /// </summary>
    public static class LogFactory
    {
        private static readonly Dictionary<string, ILog> loggers = new Dictionary<string, ILog>();

        public static ILog GetLogger(string name)
        {
            lock (loggers)
            {
                ILog log;
                if (!loggers.TryGetValue(name, out log))
                {
                    log = new TraceLogger(name);
                    loggers.Add(name, log);
                }
                return log;
            }
        }
    }
}
