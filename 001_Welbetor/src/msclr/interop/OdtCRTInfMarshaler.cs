/*
 * Owns one native _OdtCRTInf block through toPtr, together with a marshal_context. Dispose frees
 * the block, then disposes the context even if the release throws. The finalizer frees only the
 * native block and does not touch the context.
 */
using System;
using System.Runtime.ExceptionServices;

namespace msclr.interop
{
    internal class OdtCRTInfMarshaler : context_node_base, IDisposable
    {
        private unsafe _OdtCRTInf* toPtr;
        private readonly marshal_context context;

        ~OdtCRTInfMarshaler()
        {
            this.Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
            _OdtCRTInf* ptr = this.toPtr;

            if (ptr != null)
            {
                NativeModule.delete((void*)ptr, 128u);
                // Clearing the pointer makes a second release, from Dispose and then the
                // finalizer, do nothing.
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
            // After an explicit Dispose, the finalizer is suppressed, so it no longer runs.
            GC.SuppressFinalize(this);
        }
    }
}
