/*
 * Owns a pointer to a native _OdtUserInf block. ReleaseNative frees it through Module1.delete with
 * the size 64, then sets the field to null so that repeated Dispose calls release it only once.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;

namespace msclr
{
    namespace interop
    {
        internal class OdtUserInfNativeHandle : context_node_base, IDisposable
        {
            private unsafe _OdtUserInf* toPtr;
            private void Destroy()
            {
                ReleaseNative();
            }

            private unsafe void ReleaseNative()
            {
                _OdtUserInf* ptr = this.toPtr;
                if (ptr != null)
                {
                    Module1.delete((void*)ptr, 64);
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
}
