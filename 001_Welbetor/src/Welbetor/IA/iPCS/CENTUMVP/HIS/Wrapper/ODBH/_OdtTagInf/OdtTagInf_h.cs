/*
 * Declares the unmanaged tag information layout and OdtTagInfPtr, which releases a held pointer
 * through Module1.delete using the 80-byte size of that layout.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtTagInf {
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Unmanaged structure
    /// Be sure to use it after comparing it with the file "OdtTagInf.h". 
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
    unsafe struct _OdtTagInf {
        /// <summary>
        /// The three text buffers take 16 + 24 + 16 = 56 bytes, the same lengths that the managed
        /// OdtTagInf setters allocate.
        /// </summary>
        public const int TAG_NAME_LENGTH = 16;
        public fixed byte tagName[TAG_NAME_LENGTH];
        public const int TAG_COMMENT_LENGTH = 24;
        public fixed byte tagCmnt[TAG_COMMENT_LENGTH];
        public const int UPPER_PANEL_LENGTH = 16;
        public fixed byte upperPanel[UPPER_PANEL_LENGTH];

        public byte alarmType;
        public byte accessLevel;
        public byte elemType1;
        public byte elemType2;
        public ushort elemNo;
        public ushort helpNo;
        public ushort instNo;
        public short plantNo;
        public ushort stnNo;
        public byte areaNo;
        public byte unitNo;
        /// <summary>
        /// Tracing the offsets: the four single bytes end at 60, the five ushort/short fields run
        /// to 70, and areaNo and unitNo end at 72. auxPointer sits 4-aligned at 72 and error at 76,
        /// giving 80 bytes, the value nodeclean passes. Reordering or resizing any field changes
        /// that total.
        /// </summary>
        public uint auxPointer;
        public int error;
    }

}

namespace msclr.interop {
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtTagInf;

    using _OdtTagInf = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtTagInf._OdtTagInf;


    class OdtTagInfPtr : context_node_base, IDisposable {
        private unsafe _OdtTagInf* toPtr;

        unsafe void destructor() {
            nodeclean();
        }

        unsafe void nodeclean() {
            _OdtTagInf* toPtr = this.toPtr;
            if (toPtr != (_OdtTagInf*)null) {
                Module1.delete((void*)toPtr, 80u);//CENTUM_CS_EXTERN_OK
                this.toPtr = (_OdtTagInf*)null;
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
