namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeEdtEpa
{
    public partial class ChxBKEEdtEpaFBRDBCtrl
    {
        /// <summary>
        /// Runs the native destructor and frees the 32-byte block; clearing the field makes a
        /// second call do nothing.
        /// </summary>
        private unsafe void Deinitialize()
        {
            CBKEEdtEpaFBRDBCtrl* ptr = this.edtEpaFBRDBCtrl;
            if (ptr != null)
            {
                Module1.CBKEEdtEpaFBRDBCtrl_Destructor(ptr);
                Module1.delete((void*)ptr, 32U);
                this.edtEpaFBRDBCtrl = null;
            }
        }
    }
}
