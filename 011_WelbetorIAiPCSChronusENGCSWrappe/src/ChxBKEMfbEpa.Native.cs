namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    public partial class ChxBKEMfbEpa
    {
        /// <summary>
        /// Runs the native destructor and frees the 176-byte block; clearing the field makes a
        /// second call do nothing.
        /// </summary>
        private unsafe void Deinitialize()
        {
            CBKEMfbEpa* ptr = this.mfbEpa;
            if (ptr != null)
            {
                Module1.CBKEMfbEpa_Destructor(ptr);
                Module1.delete((void*)ptr, 176U);
                this.mfbEpa = null;
            }
        }
    }
}
