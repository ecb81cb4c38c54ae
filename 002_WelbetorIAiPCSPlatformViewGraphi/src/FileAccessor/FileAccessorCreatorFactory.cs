namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileAccessor
{
    /// <summary>
    /// FileAccessor creator implementation class
    /// </summary>
    public class FileAccessorCreatorFactory : FileAccessorCreator
    {
        /// <summary>
        /// This is a public constructor
        /// </summary>
        public FileAccessorCreatorFactory()
        {
        }

        /// <summary>
        /// Returns a new fileAccessor depedning on the type given.
        /// </summary>
        /// <param name="fileAccessorType">currently we have four types. GB, GE, BAML and Binary</param>
        /// <returns>File accessor object</returns>
        public override IFileAccessor GetFileAccessor(FileAccessorType fileAccessorType)
        {
            IFileAccessor fileAccessor = null;

            // An unlisted type matches no case and returns null, so callers must check the result.
            switch (fileAccessorType)
            {
                case FileAccessorType.GB:
                    fileAccessor = new FileAccessorGB();
                    break;
                case FileAccessorType.GE:
                    fileAccessor = new FileAccessorGE();
                    break;
                case FileAccessorType.BAML:
                    fileAccessor = new FileAccessorBaml();
                    break;
                case FileAccessorType.Binary:
                    fileAccessor = new FileAccessorBinary();
                    break;
            }

            return fileAccessor;
        }

        /// <summary>
        /// Release the obejects holding system resources.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
