namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Identifiers the batch tools write into their log entries.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The batch tools.
        /// </summary>
        internal enum Tools : ulong
        {
            CrossReference = 1
        }
    }
}
