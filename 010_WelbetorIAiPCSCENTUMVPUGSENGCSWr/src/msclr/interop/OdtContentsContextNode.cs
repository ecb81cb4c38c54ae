/*
 * Owns one native _OdtContents block and frees it on Dispose.
 */
using System;

namespace msclr.interop
{
    internal unsafe class OdtContentsContextNode : context_node_base, IDisposable
    {
        private _OdtContents* toPtr;

        private void Release()
        {
            _OdtContents* contents = toPtr;
            if (contents != null)
            {
                // Frees the block through Module1.delete and clears toPtr, so repeated Dispose
                // calls do nothing.
                Module1.delete((void*)contents, 16u);
                toPtr = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            Release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
