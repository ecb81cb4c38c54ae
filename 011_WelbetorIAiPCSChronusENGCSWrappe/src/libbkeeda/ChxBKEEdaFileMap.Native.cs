namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda
{
    public partial class ChxBKEEdaFileMap
    {
        /// <summary>
        /// Runs the native destructor and frees the block, if one is held; clearing the field
        /// makes a second call do nothing.
        /// </summary>
        private unsafe void Deinitialize()
        {
            CBKEEdaFileMap* ptr = this.edaFileMap;
            if (ptr != null)
            {
                Module1.CBKEEdaFileMap_Destructor(ptr);
                Module1.OperatorDelete(ptr);
                this.edaFileMap = null;
            }
        }
    }
}
