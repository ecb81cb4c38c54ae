/*
 * Declares the unmanaged station/area layout and a wrapper that owns one native copy of it. The
 * wrapper passes that copy to Module1.delete, together with its size, on Dispose or destruction.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtStnArea {
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Unmanaged structure
    /// Be sure to use it after comparing it with the file "OdtStnArea.h". 
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
    struct _OdtStnArea {
        /// <summary>
        /// stnNo takes offsets 0 and 1, areaNo offset 2 and unitNo offset 3, for 4 bytes in all,
        /// which is the size OdtStnAreaPtr passes.
        /// </summary>
        public ushort stnNo;
        public byte areaNo;
        public byte unitNo;
    }

}

namespace msclr.interop {
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtStnArea;

    using _OdtStnArea = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtStnArea._OdtStnArea;


    class OdtStnAreaPtr : context_node_base, IDisposable {
        private unsafe _OdtStnArea* toPtr;

        internal unsafe OdtStnAreaPtr(_OdtStnArea* toPtr)
        {
            this.toPtr = toPtr;
        }

        unsafe void destructor() {
            nodeclean();
        }

        unsafe void nodeclean() {
            _OdtStnArea* toPtr = this.toPtr;
            if (toPtr != (_OdtStnArea*)null) {
                // Because the pointer is cleared afterwards, a second Dispose finds null and skips
                // the call.
                Module1.delete((void*)toPtr, 4u);//CENTUM_CS_EXTERN_OK
                this.toPtr = (_OdtStnArea*)null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            nodeclean();
        }

        public void Dispose() {
            Dispose(true);
            // Native cleanup has already run in Dispose(true), so finalization is suppressed.
            GC.SuppressFinalize(this);
        }
    }
}
