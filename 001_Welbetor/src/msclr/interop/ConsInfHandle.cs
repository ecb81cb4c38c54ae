/*
 * Holds a pointer to a native console information record and releases it through Module1.delete
 * when disposed, then clears the pointer so a later Dispose finds nothing to release.
 */
using System;

namespace msclr.interop
{
    /// <summary>
    /// Owns a native console information record and frees it on dispose.
    /// </summary>
    internal class ConsInfHandle : context_node_base, IDisposable
    {
        private unsafe _OdtConsInf* toPtr;

        private unsafe void Release()
        {
            _OdtConsInf* native = toPtr;
            if (native != null)
            {
                Module1.delete((void*)native, 52u);
                // Nulling the field makes a repeated Dispose call skip the delete rather than free
                // the same record twice.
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
