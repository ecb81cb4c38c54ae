// Stand-in for the log implementation of the outside logging library "Dotnet.Commons.Logging"
// (no registry serves it): writes to System.Diagnostics.Trace. The level of a log comes from the
// TraceSwitch of the log's name (<system.diagnostics><switches> in the application's config),
// Warning when none is configured.
using System;
using System.Diagnostics;

namespace Dotnet.Commons.Logging.Impl
{
    /// <summary>
    /// A log writing its messages to System.Diagnostics.Trace, category = level and name.
    /// </summary>
    public class TraceLogger : ILog
    {
        private readonly string name;
        private readonly TraceSwitch traceSwitch;

        public TraceLogger(string name)
        {
            this.name = name;
            this.traceSwitch = new TraceSwitch(name, "Dotnet.Commons.Logging log " + name, TraceLevel.Warning.ToString());
        }

        public LogLevel CurrentLogLevel
        {
            get
            {
                switch (traceSwitch.Level)
                {
                    case TraceLevel.Off: return LogLevel.Off;
                    case TraceLevel.Error: return LogLevel.Error;
                    case TraceLevel.Warning: return LogLevel.Warn;
                    case TraceLevel.Info: return LogLevel.Info;
                    default: return LogLevel.Trace;
                }
            }
        }

        public bool IsTraceEnabled
        {
            get { return IsEnabled(LogLevel.Trace); }
        }

        public void Trace(object message) { Write(LogLevel.Trace, message, null); }
        public void Trace(object message, Exception exception) { Write(LogLevel.Trace, message, exception); }

        public void Debug(object message) { Write(LogLevel.Debug, message, null); }
        public void Debug(object message, Exception exception) { Write(LogLevel.Debug, message, exception); }

        public void Info(object message) { Write(LogLevel.Info, message, null); }
        public void Info(object message, Exception exception) { Write(LogLevel.Info, message, exception); }

        public void Warn(object message) { Write(LogLevel.Warn, message, null); }
        public void Warn(object message, Exception exception) { Write(LogLevel.Warn, message, exception); }

        public void Error(object message) { Write(LogLevel.Error, message, null); }
        public void Error(object message, Exception exception) { Write(LogLevel.Error, message, exception); }

        private bool IsEnabled(LogLevel level)
        {
            return level >= CurrentLogLevel && level != LogLevel.Off;
        }

        private void Write(LogLevel level, object message, Exception exception)
        {
            if (!IsEnabled(level))
            {
                return;
            }

            string text = message == null ? string.Empty : message.ToString();
            if (exception != null)
            {
                text += Environment.NewLine + exception;
            }
            System.Diagnostics.Trace.WriteLine(text, level.ToString().ToUpperInvariant() + " " + name);
        }
    }
}
