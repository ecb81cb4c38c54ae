namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda {
    public partial class ChxCBKEEdaFcsDatabase {
        /// <summary>
        /// Releases the native object, if one is held; clearing the field makes a second call do
        /// nothing.
        /// </summary>
        private unsafe void UnmanageResources() {
            if (edaFcsDatabase != null) {
                Module1.CBKEEdaFcsDatabase_Destructor(edaFcsDatabase);
                Module1.OperatorDelete(edaFcsDatabase);
                edaFcsDatabase = null;
            }
        }
    }
}
