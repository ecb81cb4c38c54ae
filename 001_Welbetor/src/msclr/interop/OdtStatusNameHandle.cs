using System;

namespace msclr.interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

    /// <summary>
    /// Owns a native OdtStatusName buffer.
    /// </summary>
    internal unsafe class OdtStatusNameHandle : context_node_base, IDisposable
    {
#pragma warning disable 169
        /// <summary>
        /// Pointer to OdtStatusName value.
        /// </summary>
        private _OdtStatusName* toPtr;

        internal unsafe OdtStatusNameHandle(_OdtStatusName* toPtr)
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
                // Clearing the pointer after release makes a later dispose do nothing.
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
            // The same release runs whether or not the object is disposing.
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
