namespace Welbetor.IA.iPCS.Platform.Infra.Common
{
    /// <summary>
    /// Kinds of log entries the suite writes. The names are the ones the callers use; names
    /// that differ only in case are kept apart as the callers write them.
    /// </summary>
    public enum LogType
    {
        NORMAL,
        LOG,
        INFORM,
        INFORMATION,
        InfomationLog,
        ExtendedInformation,
        EVENT,
        WARNING,
        Warn,
        LOGTYPE_WARNING,
        ERROR,
        Error,
        ErrorLog,
        LOGTYPE_ERROR,
        FileError,
        SYSTEM,
        SysOperationError,
    }
}
