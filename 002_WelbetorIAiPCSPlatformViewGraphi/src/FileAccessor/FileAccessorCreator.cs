namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor
{
    /// <summary>
    /// This is a fileAccessor creator class and which dictates the construction process.
    /// </summary>
    public abstract class FileAccessorCreator
    {
        /// <summary>
        /// Create file accessor factory object
        /// </summary>
        /// <param name="fileAccessorType">fileaccessor type to be created</param>
        /// <returns>file accessor object</returns>
        public abstract IFileAccessor GetFileAccessor(FileAccessorType fileAccessorType);
    }
}
