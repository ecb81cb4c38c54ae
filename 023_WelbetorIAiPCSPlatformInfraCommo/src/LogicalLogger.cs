namespace Welbetor.IA.iPCS.Platform.Infra.Common
{
    /// <summary>
    /// The suite's log as the wrappers call it with ANSI C strings; hands each entry on to Logger.
    /// </summary>
    public static class LogicalLogger
    {
        /// <summary>Writes one entry from the source and message as ANSI C strings.</summary>
        public static unsafe void OutputLog(LogType type, ulong messageCode, sbyte* source, sbyte* message)
        {
            Logger.SetLog(type, messageCode, new string(source), new string(message));
        }
    }
}
