/*
 * Declares the unmanaged layout of element information and a wrapper that owns one native instance
 * of it. OdtElemInfPtr takes a _OdtElemInf pointer in its constructor and passes it to
 * Module1.delete, together with the struct's size, when it is disposed or destructed.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtElemInf {
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Unmanaged structure
    /// Be sure to use it after comparing it with the file "OdtElemInf.h". 
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
    unsafe struct _OdtElemInf {
        /// <summary>
        /// Sequential layout puts the 2 ID bytes and the four single bytes at offsets 0 to 5 and
        /// elemMaxNo at offset 6, so the struct is 8 bytes, the size that nodeclean passes.
        /// </summary>
        public const int ID_LENGTH = 2;
        public fixed byte elemID[ID_LENGTH];
        public byte shiftNo;
        public byte startNo;
        public byte elemType1;
        public byte elemType2;
        public ushort elemMaxNo;
    }

}

namespace msclr.interop {
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtElemInf;

    using _OdtElemInf = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtElemInf._OdtElemInf;


    class OdtElemInfPtr : context_node_base, IDisposable {
        private unsafe _OdtElemInf* toPtr;

        internal unsafe OdtElemInfPtr(_OdtElemInf* toPtr)
        {
            this.toPtr = toPtr;
        }

        unsafe void destructor() {
            nodeclean();
        }

        unsafe void nodeclean() {
            _OdtElemInf* toPtr = this.toPtr;
            if (toPtr != (_OdtElemInf*)null) {
                // Setting the field to null after the call means a repeated Dispose or destructor
                // call does nothing.
                Module1.delete((void*)toPtr, 8u);//CENTUM_CS_EXTERN_OK
                this.toPtr = (_OdtElemInf*)null;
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
