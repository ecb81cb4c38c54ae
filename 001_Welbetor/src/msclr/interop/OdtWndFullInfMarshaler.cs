/*
 * Owns one native _OdtWndFullInf block through toPtr. With no context field, Dispose and the
 * finalizer take the same path and only release that block.
 */
using System;
using System.Runtime.ExceptionServices;

namespace msclr.interop
{
    internal class OdtWndFullInfMarshaler : context_node_base, IDisposable
    {
        private unsafe _OdtWndFullInf* toPtr;

        ~OdtWndFullInfMarshaler()
        {
            this.Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
            _OdtWndFullInf* ptr = this.toPtr;

            if (ptr != null)
            {
                NativeModule.delete((void*)ptr, 116u);
                // Clearing the pointer makes repeated releases do nothing.
                this.toPtr = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            this.ReleaseNative();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
