namespace Welbetor.IA.iPCS.Platform.Infra.Common
{
    /// <summary>
    /// Message codes of the suite's log entries.
    /// </summary>
    public static class MessageCode
    {
        /// <summary>
        /// A message code: severity in the top 4 bits, the module code in the next 28, the detail
        /// code in the low 32.
        /// </summary>
        public static ulong Build(SeverityCode severity, uint module, uint detail)
        {
            return ((ulong)severity << 60) | ((ulong)(module & 0x0FFFFFFFu) << 32) | detail;
        }
    }
}
