namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper {
    public partial class ChxCFileProjectAtr {
        /// <summary>
        /// Releases the native object, if one is held; clearing the field makes a second call do
        /// nothing.
        /// </summary>
        private unsafe void UnmanageResources() {
            if (fileProjectAtr != null) {
                Module1.CFileProjectAtr_Destructor(fileProjectAtr);
                Module1.OperatorDelete(fileProjectAtr);
                fileProjectAtr = null;
            }
        }
    }
}
