using System;

namespace msclr.interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

    /// <summary>
    /// Owns a native OdtNames buffer.
    /// </summary>
    internal unsafe class OdtNamesHandle : context_node_base, IDisposable
    {
#pragma warning disable 169
        /// <summary>
        /// Pointer to OdtNames value.
        /// </summary>
        private _OdtNames* toPtr;

        internal unsafe OdtNamesHandle(_OdtNames* toPtr)
        {
            this.toPtr = toPtr;
        }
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
                // Clearing the pointer makes repeated dispose calls safe.
                delete((void*)toPtr, 8);
                toPtr = null;
            }
        }

        /// <summary>
        /// Implements IDisposable for this class.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean disposing)
        {
            // Both paths release the same native memory.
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
