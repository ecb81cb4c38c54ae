/*
 * Owns a native CBKEFcsMatrixEpa object built in a 56-byte block at construction. It exposes
 * table-number lookups for the PJT and FCS file types, and both go through GetTableNumberByMatrix.
 * Dispose, Delete and the finalizer all call Deinitialize, whether or not the caller disposes
 * explicitly.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.BKEFcsMatrixEpa
{
    public partial class ChxBKEFcsMatrixEpa : IDisposable
    {
        private unsafe CBKEFcsMatrixEpa* matrixEpa;

        public unsafe ChxBKEFcsMatrixEpa()
        {
            if (this.matrixEpa == null)
            {
                // If Allocate returns null, the field stays null. If the native constructor
                // throws, the block is handed to ___CxxCallUnwindDelDtor with OperatorDelete to
                // free it and the exception is rethrown, so no half-built object is kept.
                CBKEFcsMatrixEpa* ptr = (CBKEFcsMatrixEpa*)Module1.Allocate(56U);
                try
                {
                    if (ptr != null)
                    {
                        this.matrixEpa = Module1.CBKEFcsMatrixEpa_Constructor(ptr);
                    }
                    else
                    {
                        this.matrixEpa = null;
                    }
                }
                catch
                {
                    Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.OperatorDelete), (void*)ptr);
                    throw;
                }
            }
        }
        ~ChxBKEFcsMatrixEpa()
        {
            this.Dispose(false);
        }
        private void Delete()
        {
            this.Deinitialize();
        }

        /// <summary>
        /// Only the file-type argument differs from GetTableNumberByMatrixFromFCS; the matrix
        /// string and both ref values are forwarded unchanged.
        /// </summary>
        public uint GetTableNumberByMatrixFromPJT(string pszMatrix, ref ushort blkStsTbl, ref ushort stsChgTbl)
        {
            return this.GetTableNumberByMatrix(BKE_ENUM_MTXEPA_FTYPE.BKE_ENUM_MTXEPA_PJT, pszMatrix, ref blkStsTbl, ref stsChgTbl);
        }

        public uint GetTableNumberByMatrixFromFCS(string pszMatrix, ref ushort blkStsTbl, ref ushort stsChgTbl)
        {
            return this.GetTableNumberByMatrix(BKE_ENUM_MTXEPA_FTYPE.BKE_ENUM_MTXEPA_FCS, pszMatrix, ref blkStsTbl, ref stsChgTbl);
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Deinitialize();
            }
            else
            {
                this.Deinitialize();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
