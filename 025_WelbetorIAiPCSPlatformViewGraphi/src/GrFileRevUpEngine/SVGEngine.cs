using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine.DataModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine
{
    /// <summary>
    /// Revision-up engine of the XAML content of graphic files. The content written by this
    /// version is the current revision, so it is handed on as it is.
    /// </summary>
    internal class SVGEngine : IEngine
    {
        public GrUpdateResult RevisionUp(FileStream fileStream, out MemoryStream memoryStream)
        {
            memoryStream = new MemoryStream();
            fileStream.Seek(0, SeekOrigin.Begin);
            fileStream.CopyTo(memoryStream);
            memoryStream.Seek(0, SeekOrigin.Begin);
            return new GrUpdateResult();
        }
    }
}
