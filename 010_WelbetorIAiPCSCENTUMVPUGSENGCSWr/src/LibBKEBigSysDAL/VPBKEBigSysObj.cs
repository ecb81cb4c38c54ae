#pragma warning disable CS0660
#pragma warning disable CS0661

using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.LibBKEBigSysDAL
{
    /// <summary>
    /// Owns one native object built in the constructor. Every clean-up path deletes it and sets the
    /// pointer field to null, and none of them reads the disposed flag.
    /// </summary>
    public class VPBKEBigSysObj : IDisposable
    {
        unsafe CBKEBigSysObj* bkeBigSysObj;

        bool disposed;

        public unsafe VPBKEBigSysObj()
        {
            if (this.bkeBigSysObj == null)
            {
                CBKEBigSysObj* ptr = (CBKEBigSysObj*)Module1.@new(72u);
                // This stays false only if CBKEBigSysObj_Constructor throws. The finally then
                // deletes the 72-byte block with the size it was allocated with, so no half-built
                // block is left behind.
                bool constructed = false;
                try
                {
                    if (ptr != null)
                    {
                        this.bkeBigSysObj = Module1.CBKEBigSysObj_Constructor(ptr);
                        constructed = true;
                    }
                    else
                    {
                        this.bkeBigSysObj = null;
                        constructed = true;
                    }
                }
                finally
                {
                    if (!constructed)
                    {
                        Module1.delete((void*)ptr, 72u);
                    }
                }
            }
            this.disposed = false;
        }

        unsafe void ReleaseManaged()
        {
            if (this.bkeBigSysObj != null)
            {
                Module1.delete((void*)this.bkeBigSysObj, 72u);
                this.bkeBigSysObj = null;
            }
            this.disposed = true;
        }

        unsafe void ReleaseUnmanaged()
        {
            if (this.bkeBigSysObj != null)
            {
                Module1.delete((void*)this.bkeBigSysObj, 72u);
                this.bkeBigSysObj = null;
            }
        }

        /// <summary>
        /// When disposing is false, the pointer is cleared but disposed stays false.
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
                if (this.bkeBigSysObj != null)
                {
                    Module1.delete((void*)this.bkeBigSysObj, 72u);
                    this.bkeBigSysObj = null;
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
