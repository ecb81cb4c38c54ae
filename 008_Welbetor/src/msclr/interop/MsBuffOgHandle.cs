/*
 * Holds one native operator-guide message buffer pointer and releases it through Delete. Explicit
 * Dispose and the finalizer share the same ReleasePointer path.
 */
using System;

namespace msclr.interop
{
    //==============================================================================
    /// <summary>
    /// オペレータガイドメッセージバッファ(ネイティブ領域)の解放を管理するクラス
    /// </summary>
    //==============================================================================
    internal partial class MsBuffOgHandle : context_node_base, IDisposable
    {
        private unsafe _MsBuffOG* toPtr;

        ~MsBuffOgHandle()
        {
            Dispose(false);
        }

        private unsafe void ReleasePointer()
        {
            _MsBuffOG* pointer = toPtr;
            // The pointer is checked for null and then set to null after Delete, so repeated
            // releases are harmless no-ops.
            if (pointer != null)
            {
                Delete((void*)pointer);
                toPtr = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            ReleasePointer();
        }

        public void Dispose()
        {
            Dispose(true);
            // Once the buffer has been freed explicitly, the finalizer is skipped.
            GC.SuppressFinalize(this);
        }
    }
}
