/*
 * Holds one native alarm message buffer pointer and releases it through Delete. Dispose and the
 * finalizer both go through ReleasePointer, and the disposing flag is ignored.
 */
using System;

namespace msclr.interop
{
    //==============================================================================
    /// <summary>
    /// アラームメッセージバッファ(ネイティブ領域)の解放を管理するクラス
    /// </summary>
    //==============================================================================
    internal partial class MsBuffAlHandle : context_node_base, IDisposable
    {
        private unsafe _MsBuffAL* toPtr;

        ~MsBuffAlHandle()
        {
            Dispose(false);
        }

        private unsafe void ReleasePointer()
        {
            _MsBuffAL* pointer = toPtr;
            // The pointer is checked for null and then reset, so a second Dispose or a later
            // finalizer run does nothing.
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
            // Suppressing finalization after an explicit release prevents a redundant finalizer
            // pass.
            GC.SuppressFinalize(this);
        }
    }
}
