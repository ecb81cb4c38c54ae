/*
 * Wraps a native file-map object held as a raw pointer and forwards each public call to a matching
 * Module1 function, passing that pointer as the first argument and returning the native uint,
 * pointer or nothing unchanged. Pointer values cross the boundary as IntPtr in both directions.
 * Disposing only clears the pointer and makes no native call, so Close is a separate step, and any
 * call made after disposal passes a null pointer to the native side.
 */
#pragma warning disable CS0660
#pragma warning disable CS0661

using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using Welbetor.IA.iPCS.CENTUMVP.UGS;
using Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    public class VPBKEEdaFileMap : IDisposable
    {
        unsafe CBKEEdaFileMap* edaFileMap;

        bool disposed;

        unsafe void ReleaseManaged()
        {
            if (this.edaFileMap != null)
            {
                this.edaFileMap = null;
            }
            this.disposed = true;
        }

        unsafe void ReleaseUnmanaged()
        {
            if (this.edaFileMap != null)
            {
                this.edaFileMap = null;
            }
        }

        /// <summary>
        /// The bool is sent to native code as 1 for true and 0 for false.
        /// </summary>
        public unsafe uint CheckInitialized([MarshalAs(UnmanagedType.U1)] bool bInitalized)
        {
            return Module1.CBKEEdaFileMap_CheckInitialized(this.edaFileMap, bInitalized ? 1 : 0);
        }

        /// <summary>
        /// Behaves the same as CheckInitialized(true), since it passes 1.
        /// </summary>
        public unsafe uint CheckInitialized()
        {
            return Module1.CBKEEdaFileMap_CheckInitialized(this.edaFileMap, 1);
        }

        /// <summary>
        /// The native address is wrapped in an IntPtr; no mapped data is copied.
        /// </summary>
        public unsafe IntPtr GetMapAddress()
        {
            return new IntPtr((void*)Module1.CBKEEdaFileMap_GetMapAddress(this.edaFileMap));
        }

        public unsafe IntPtr ConvFileAddr(IntPtr pvMapAddr)
        {
            return new IntPtr(Module1.CBKEEdaFileMap_ConvFileAddr(this.edaFileMap, (void*)pvMapAddr));
        }

        /// <summary>
        /// nOffset reaches native code as a pointer-sized value and is not narrowed to uint.
        /// </summary>
        public unsafe uint AddModifyList(IntPtr nOffset, uint nSize)
        {
            return Module1.CBKEEdaFileMap_AddModifyList(this.edaFileMap, (void*)nOffset, nSize);
        }

        public unsafe uint CommitAll()
        {
            return Module1.CBKEEdaFileMap_CommitAll(this.edaFileMap);
        }

        public unsafe uint Rollback()
        {
            return Module1.CBKEEdaFileMap_Rollback(this.edaFileMap);
        }

        public unsafe void Close()
        {
            Module1.CBKEEdaFileMap_Close(this.edaFileMap);
        }

        /// <summary>
        /// Both branches clear the pointer, but only the disposing branch, through ReleaseManaged,
        /// also sets disposed.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseManaged();
            }
            else
            {
                if (this.edaFileMap != null)
                {
                    this.edaFileMap = null;
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
