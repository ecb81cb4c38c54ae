namespace CENTUMVP.ENG.UTY.HISCVLIB {
    public partial class CConvertHisAdpt {
        /// <summary>
        /// Frees the copy shortcut list if one is held; null marks that none is held, so a second
        /// call frees nothing.
        /// </summary>
        private unsafe void ReleaseResources() {
            if(m_paryCopyShortCutList != null) {
                Module1.delete((void*)m_paryCopyShortCutList);
                m_paryCopyShortCutList = null;
            }
        }
    }
}
