/*
 * Owns one native _OdtTrDspAssign block through toPtr, together with a marshal_context. Dispose
 * frees the block, then disposes the context even if the release throws. The finalizer frees only
 * the native block and leaves the context untouched.
 */
using System;
using System.Runtime.ExceptionServices;

namespace msclr.interop
{
    internal class OdtTrDspAssignMarshaler : context_node_base, IDisposable
    {
        private unsafe _OdtTrDspAssign* toPtr;
        private readonly marshal_context context;

        ~OdtTrDspAssignMarshaler()
        {
            this.Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
            _OdtTrDspAssign* ptr = this.toPtr;

            if (ptr != null)
            {
                NativeModule.delete((void*)ptr, 592u);
                // Clearing the pointer makes any later release call do nothing.
                this.toPtr = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseNative();
                }
                finally
                {
                    ((IDisposable)this.context).Dispose();
                }
            }
            else
            {
                this.ReleaseNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit Dispose, finalization is suppressed, so the block is not released
            // twice.
            GC.SuppressFinalize(this);
        }
    }
}
