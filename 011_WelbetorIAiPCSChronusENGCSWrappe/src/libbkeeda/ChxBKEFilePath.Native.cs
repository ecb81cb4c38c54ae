namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda
{
    public partial class ChxBKEFilePath
    {
        /// <summary>
        /// Runs the native destructor and frees the block; clearing the field makes a second call
        /// do nothing.
        /// </summary>
        private unsafe void Deinitialize()
        {
            CBKEFilePath* ptr = this.filePath;
            if (ptr != null)
            {
                Module1.CBKEFilePath_Destructor(ptr);
                Module1.OperatorDelete(ptr);
                this.filePath = null;
            }
        }
    }
}
