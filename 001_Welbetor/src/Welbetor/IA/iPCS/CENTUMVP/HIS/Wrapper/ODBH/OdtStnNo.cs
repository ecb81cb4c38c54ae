/*
 * Wraps a single UInt16 station number in a struct whose hash is that number's hash. The struct
 * does not override Equals, so == and != use the inherited ValueType.Equals, which compares the
 * one field. StnNoHandle holds a pointer to a native copy, takes it in its constructor and frees
 * it on Dispose.
 */
using Microsoft.Win32;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using msclr.interop;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    public struct OdtStnNo
    {
        #region Private Field
        private UInt16 stnNo;
        #endregion

        #region Public Properties
        public UInt16 StnNo
        {
            get { return this.stnNo; }
            set { this.stnNo = value; }
        }
        #endregion

        #region Override Methods
        public override int GetHashCode()
        {
            return (this.stnNo.GetHashCode());
        }

        [return : MarshalAs(UnmanagedType.U1)]
        public static bool operator == (OdtStnNo arg1, OdtStnNo arg2)
        {
            return (arg1.Equals(arg2));
        }

        [return : MarshalAs(UnmanagedType.U1)]
        public static bool operator != (OdtStnNo arg1, OdtStnNo arg2)
        {
            return (! (arg1.Equals(arg2)));
        }
        #endregion Override Methods
    }
}
namespace msclr.interop
{
    // Marshaling context that owns the native copy of the station number
    internal class StnNoHandle : context_node_base, IDisposable
    {
        private unsafe _OdtStnNo* toPtr;

        internal unsafe StnNoHandle(_OdtStnNo* toPtr)
        {
            this.toPtr = toPtr;
        }

        private unsafe void ResetOdtStnNo()
        {
            _OdtStnNo* ptr = toPtr;

            if (ptr != null)
            {
                // The size 2 matches the single UInt16 field.
                Module1.delete((void*)ptr, 2u);
                // Setting the pointer to null makes repeated Dispose calls do nothing instead of
                // freeing twice.
                toPtr = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            ResetOdtStnNo();
        }

        public void Dispose()
        {
            // After the release, SuppressFinalize tells the GC not to finalize this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
