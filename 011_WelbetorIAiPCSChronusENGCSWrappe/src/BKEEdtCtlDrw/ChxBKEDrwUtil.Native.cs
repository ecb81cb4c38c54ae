namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.BKEEdtCtlDrw
{
    public partial class ChxBKEDrwUtil
    {
        /// <summary>
        /// Runs the native destructor and frees the block, if one is held; clearing the field
        /// makes a second call do nothing.
        /// </summary>
        private unsafe void Deinitialize()
        {
            CBKEDrwUtil* ptr = this.drwUtil;
            if (ptr != null)
            {
                Module1.CBKEDrwUtil_Destructor(ptr);
                Module1.OperatorDelete(ptr);
                this.drwUtil = null;
            }
        }
    }
}
