/*
 * Wraps a pointer to a native lock object and exposes one call, Unlock, which returns the native
 * result code unchanged. Disposal, in either path, only sets the pointer field to null and never
 * calls a native destructor or frees memory.
 */
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkecseda
{
    public class VPBKEEdaLock : IDisposable
    {
        /// <summary>
        /// Passed unchanged to every native call. After Dispose it is null, so a later Unlock
        /// passes a null pointer.
        /// </summary>
        private unsafe CBKEEdaLock* bkeEdaLock;

        private bool disposed;

        private unsafe void Destroy()
        {
            if (this.bkeEdaLock != null)
            {
                this.bkeEdaLock = null;
            }
            this.disposed = true;
        }

        private unsafe void ReleaseNative()
        {
            if (this.bkeEdaLock != null)
            {
                this.bkeEdaLock = null;
            }
        }

        /// <summary>
        /// The uint is the native status code, returned with no translation or exception.
        /// </summary>
        public unsafe uint Unlock()
        {
            return CBKEEdaLock.Unlock(this.bkeEdaLock);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Destroy();
                return;
            }
            if (this.bkeEdaLock != null)
            {
                this.bkeEdaLock = null;
            }
        }

        /// <summary>
        /// The finalizer is suppressed after the explicit dispose, so the false-disposing path runs
        /// only if an object is finalized without being disposed.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
