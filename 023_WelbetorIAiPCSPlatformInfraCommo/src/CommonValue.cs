namespace Welbetor.IA.iPCS.Platform.Infra.Common
{
    /// <summary>
    /// Values shared by the suite's parts.
    /// </summary>
    public static class CommonValue
    {
        /// <summary>Message number of a log entry that carries no message number.</summary>
        public const ulong MSGNO_ERR_NONE = 0;
    }
}
