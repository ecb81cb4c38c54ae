// Stand-in for the operator station runtime's station log and error-code maker, which can't be
// had here. Parts 001 (ODBH) and 008 (message management) each compile this file into their own
// Module1. Each entry goes to the suite's log (Logger).
using Welbetor.IA.iPCS.Platform.Infra.Common;

internal static unsafe partial class Module1
{
    /// <summary>
    /// Error code: severity in the top 4 bits, the module code in the next 28, the detail code in
    /// the low 32.
    /// </summary>
    internal static ulong MakeErrorCode(SeverityCode severity, uint module, uint detail)
    {
        return ((ulong)severity << 60) | ((ulong)(module & 0x0FFFFFFFu) << 32) | detail;
    }

    /// <summary>Writes one entry of the station log from two ANSI C strings.</summary>
    internal static void WriteLog(LogType type, ulong code, sbyte* source, sbyte* message)
    {
        Logger.SetLog(type, code, new string(source), new string(message));
    }
}
