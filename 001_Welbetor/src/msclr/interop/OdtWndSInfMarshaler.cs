/*
 * Owns one native _OdtWndSInf block through toPtr. With no context field, Dispose and the
 * finalizer both only release that block.
 */
using System;
using System.Runtime.ExceptionServices;

namespace msclr.interop
{
    internal class OdtWndSInfMarshaler : context_node_base, IDisposable
    {
        private unsafe _OdtWndSInf* toPtr;

        ~OdtWndSInfMarshaler()
        {
            this.Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
            _OdtWndSInf* ptr = this.toPtr;

            if (ptr != null)
            {
                NativeModule.delete((void*)ptr, 40u);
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
