using System;

namespace msclr.interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

    /// <summary>
    /// Owns a native OdtItemInf buffer.
    /// </summary>
    internal unsafe class OdtItemInfHandle : context_node_base, IDisposable
    {
#pragma warning disable 169
        /// <summary>
        /// Pointer to OdtItemInf value.
        /// </summary>
        private _OdtItemInf* toPtr;
#pragma warning restore 169

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        void cleanUp()
        {
            this.deleteObject();
        }

        /// <summary>
        /// Delete the memorys used.
        /// </summary>
        private void deleteObject()
        {
            if (toPtr != null)
            {
                // The pointer is cleared after release, so repeating the delete is harmless.
                delete((void*)toPtr, 152);
                toPtr = null;
            }
        }

        /// <summary>
        /// Implements IDisposable for this class.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean disposing)
        {
            // Managed and finalizer disposal both free the same native block.
            if (disposing)
            {
                deleteObject();
            }
            else
            {
                // Delete any unmanaged resources.
                deleteObject();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    };
}
