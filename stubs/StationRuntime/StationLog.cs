// Stand-in for the operator station runtime's station log and error-code maker, which can't be
// had here. Parts 001 (ODBH) and 008 (message management) each compile this file into their own
// Module1. Each entry goes to the suite's log (LogicalLogger, which hands on to Logger).
using Welbetor.IA.iPCS.Platform.Infra.Common;

internal static unsafe partial class Module1
{
    /// <summary>Error code, made as the suite's message codes are (MessageCode.Build).</summary>
    internal static ulong MakeErrorCode(SeverityCode severity, uint module, uint detail)
    {
        return MessageCode.Build(severity, module, detail);
    }

    /// <summary>Writes one entry of the station log from two ANSI C strings.</summary>
    internal static void WriteLog(LogType type, ulong code, sbyte* source, sbyte* message)
    {
        LogicalLogger.OutputLog(type, code, source, message);
    }
}
