namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeSysVFile {
    public partial class ChxEditFile {
        /// <summary>
        /// Releases the native object, if one is held; clearing the field makes a second call do
        /// nothing.
        /// </summary>
        private unsafe void UnmanageResources() {
            if (editFile != null) {
                Module1.CEditFile_Destructor(editFile);
                Module1.OperatorDelete(editFile);
                editFile = null;
            }
        }
    }
}
