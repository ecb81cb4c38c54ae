// Stand-in for Dotnet.Commons.Logging.ILog of the outside logging library (no registry serves it):
// the members parts 002, 012 and 020 call, handed on to System.Diagnostics.Trace by Impl.TraceLogger.
using System;
using Dotnet.Commons.Logging.Impl;

namespace Dotnet.Commons.Logging
{
    /// <summary>
    /// A named log that writes messages of a level at or above its current level.
    /// </summary>
    public interface ILog
    {
        LogLevel CurrentLogLevel { get; }

        bool IsTraceEnabled { get; }

        void Trace(object message);
        void Trace(object message, Exception exception);

        void Debug(object message);
        void Debug(object message, Exception exception);

        void Info(object message);
        void Info(object message, Exception exception);

        void Warn(object message);
        void Warn(object message, Exception exception);

        void Error(object message);
        void Error(object message, Exception exception);
    }
}
