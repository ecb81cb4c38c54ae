// Stand-in for the native engineering database libraries: their shared constants.
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Constants of the engineering database libraries.
    /// </summary>
    public static class Misc
    {
        /// <summary>
        /// Message number the batch tool's log entries carry.
        /// </summary>
        public const ulong LOG_APPLICATION_ID = 0;
    }
}
