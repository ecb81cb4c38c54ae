using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine.DataModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.GrFileRevUpEngine
{
    /// <summary>
    /// Brings the content of a graphic file up to the current revision.
    /// </summary>
    public interface IEngine
    {
        /// <summary>
        /// Reads the whole content of <paramref name="fileStream"/> and gives it, at the current
        /// revision, in a new memory stream that the caller closes.
        /// </summary>
        GrUpdateResult RevisionUp(FileStream fileStream, out MemoryStream memoryStream);
    }
}
