using System;

namespace msclr.interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

    /// <summary>
    /// Owns a native OdtItemCmnt buffer.
    /// </summary>
    internal unsafe class OdtItemCmntHandle : context_node_base, IDisposable
    {
#pragma warning disable 169
        /// <summary>
        /// Pointer to OdtItemCmnt value.
        /// </summary>
        private _OdtItemCmnt* toPtr;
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
                // The 16 passed here is the byte size given for the release. Clearing the pointer
                // afterwards makes a second dispose do nothing.
                delete((void*)toPtr, 16);
                toPtr = null;
            }
        }

        /// <summary>
        /// Implements IDisposable for this class.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean disposing)
        {
            // Both branches do the same thing, because the only resource held is native memory.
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
