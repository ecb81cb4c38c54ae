using System;
using System.Runtime.InteropServices;

namespace CENTUMVP.ENG.UTY.HISCVLIB {
    public partial class CConvertHisAdpt : IDisposable {
        /// <summary>
        /// Data structure pointer holding copy shortcut file information (Array)
        /// </summary>
        private unsafe CopyShortCut* m_paryCopyShortCutList;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public unsafe CConvertHisAdpt() {
            // Null marks that no list is held yet.
            m_paryCopyShortCutList = null;
        }

        /// <summary>
        /// This method is called to free the resources of the object.
        /// </summary>
        /// <param name="p">If True, free the Managed/Unmanaged resource. If False, free the Unmanaged resource.</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p) {
            if(p) {
                // Resources are released only when called with True; a call with False frees
                // nothing here.
                ReleaseResources();
            }
        }

        public void Dispose() {
            Dispose(true);
            // Called after the release so the object is not finalized as well.
            GC.SuppressFinalize(this);
        }
    }
}
