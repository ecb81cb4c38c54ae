namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// Error codes of data provider calls, per item.
    /// </summary>
    public static class ErrorCodes
    {
        public const ulong Succeeded = 0;
        public const ulong ItemNotFound = 1;
    }
}
