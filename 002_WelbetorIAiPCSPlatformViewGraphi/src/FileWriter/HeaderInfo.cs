namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter
{
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;

    /// <summary>
    /// This class is the header information of the graphic file.
    /// This class wraps all the information that <code>FileWriter</code> need to write headerInfo using
    /// the <code>FileHeaderAccessor</code> class.
    /// Also, it exposes all the header information of the graphic file. The <code>Properties</code>
    /// class retrieves the information using this class.
    /// </summary>
    public class HeaderInfo
    {
        /// <summary>
        /// Initializes a new instance of the HeaderInfo class
        /// </summary>
        public HeaderInfo()
        {
        }
    }
}
