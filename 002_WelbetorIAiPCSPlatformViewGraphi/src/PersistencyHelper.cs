namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency
{
    using System.IO;

    /// <summary>
    /// Persistency Helper class
    /// </summary>
    internal static class PersistencyHelper
    {
        /// <summary>
        /// Method to close the stream opened
        /// </summary>
        /// <param name="stream">Stream oprened</param>
        internal static void CloseStream(Stream stream)
        {
            // Close errors are swallowed so that cleanup can never hide an earlier exception; null
            // is ignored.
            try
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            catch
            {
            }
        }
    }    
}
