/*
 * Owns a pointer to a native _OdtContents allocation and frees it on disposal. ReleaseNative
 * passes the pointer and the size 16 to Module1.delete and then nulls the field, so a second
 * Dispose call finds null and frees nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;

namespace msclr
{
    namespace interop
    {
        internal class OdtContentsNativeHandle : context_node_base, IDisposable
        {
            private unsafe _OdtContents* toPtr;
            private void Destroy()
            {
                ReleaseNative();
            }

            private unsafe void ReleaseNative()
            {
                _OdtContents* ptr = this.toPtr;
                if (ptr != null)
                {
                    Module1.delete((void*)ptr, 16);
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
                // The native block has already been released at this point, so finalization is
                // suppressed.
                GC.SuppressFinalize(this);
            }
        }
    }
}
