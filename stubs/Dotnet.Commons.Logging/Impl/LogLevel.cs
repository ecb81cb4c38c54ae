// Stand-in for Dotnet.Commons.Logging.Impl.LogLevel of the outside logging library (no registry serves it).
namespace Dotnet.Commons.Logging.Impl
{
    /// <summary>
    /// Levels of a log, lowest first. Callers name the trace level both as Trace and TRACE.
    /// </summary>
    public enum LogLevel
    {
        Trace = 1,
        TRACE = Trace,
        Debug = 2,
        Info = 3,
        Warn = 4,
        Error = 5,
        Off = 6
    }
}
