namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeSysVFile {
    public partial class ChxBKESVFileFcsl {
        /// <summary>
        /// Releases the native object, if one is held; clearing the field makes a second call do
        /// nothing.
        /// </summary>
        private unsafe void UnmanageResources() {
            if (m_pCBKESVFileFcsl != null) {
                Module1.CBKESVFileFcsl_Destructor(m_pCBKESVFileFcsl);
                Module1.OperatorDelete(m_pCBKESVFileFcsl);
                m_pCBKESVFileFcsl = null;
            }
        }
    }
}
