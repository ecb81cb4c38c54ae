/*
 * Takes ownership of a native _OdtTagHierNodeInfo pointer passed to its constructor. Dispose frees
 * it through Module1.delete with the size 144 and then nulls the field, so later Dispose calls do
 * nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;

namespace msclr
{
    namespace interop
    {
        internal class OdtTagHierNodeInfoNativeHandle : context_node_base, IDisposable
        {
            private unsafe _OdtTagHierNodeInfo* toPtr;

            internal unsafe OdtTagHierNodeInfoNativeHandle(_OdtTagHierNodeInfo* toPtr)
            {
                // From here the handle owns the block, so the caller must not free it as well,
                // because Dispose will.
                this.toPtr = toPtr;
            }
            private void Destroy()
            {
                ReleaseNative();
            }

            private unsafe void ReleaseNative()
            {
                _OdtTagHierNodeInfo* ptr = this.toPtr;
                if (ptr != null)
                {
                    Module1.delete((void*)ptr, 144);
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
