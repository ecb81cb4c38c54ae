/*
 * Declares the 24-byte unmanaged tag/plant layout and OdtTagPlantPtr. The wrapper owns one native
 * instance from its constructor until Dispose or its destructor passes it to Module1.delete.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtTagPlant {
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Unmanaged structure
    /// Be sure to use it after comparing it with the file "OdtTagPlant.h". 
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
    unsafe struct _OdtTagPlant {
        /// <summary>
        /// Plant name, then tag name: 8 + 16 = 24 bytes, the size OdtTagPlantPtr frees.
        /// </summary>
        public fixed byte plantName[8];
        /// <summary>
        /// The 8-byte and 16-byte buffers match the 8-character and 16-character limits that the
        /// OdtTagPlant setters enforce. plantName comes first here, although the managed struct
        /// declares tagName first.
        /// </summary>
        public fixed byte tagName[16];
    }

}

namespace msclr.interop {
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtTagPlant;

    using _OdtTagPlant = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtTagPlant._OdtTagPlant;


    class OdtTagPlantPtr : context_node_base, IDisposable {
        private unsafe _OdtTagPlant* toPtr;

        internal unsafe OdtTagPlantPtr(_OdtTagPlant* toPtr)
        {
            this.toPtr = toPtr;
        }

        unsafe void destructor() {
            nodeclean();
        }

        unsafe void nodeclean() {
            _OdtTagPlant* toPtr = this.toPtr;
            if (toPtr != (_OdtTagPlant*)null) {
                // Setting the field to null after the call stops the size-24 delete from running
                // twice on the same pointer.
                Module1.delete((void*)toPtr, 24u);//CENTUM_CS_EXTERN_OK
                this.toPtr = (_OdtTagPlant*)null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            nodeclean();
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
