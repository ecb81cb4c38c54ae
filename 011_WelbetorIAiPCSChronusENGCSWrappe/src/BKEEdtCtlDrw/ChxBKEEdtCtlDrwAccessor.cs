/*
 * Wraps one native COleDispatchDriver held by pointer and ties its lifetime to this object. The
 * constructor runs Initialize, and Dispose, Delete or the finalizer all end in Deinitialize, which
 * releases the dispatch interface, frees the driver and clears the field.
 */
using System;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.BKEEdtCtlDrw
{
    public partial class ChxBKEEdtCtlDrwAccessor : IChxBKEEdtCtlDrwAccessor
    {
        private unsafe COleDispatchDriver* m_pOleDisp;

        public ChxBKEEdtCtlDrwAccessor()
        {
            this.Initialize();
        }
        ~ChxBKEEdtCtlDrwAccessor()
        {
            this.Deinitialize();
        }
        private void Delete()
        {
            this.Deinitialize();
        }
        private unsafe void Deinitialize()
        {
            // A null field means nothing is held, so repeated calls such as Delete followed by
            // Dispose do nothing.
            if (this.m_pOleDisp != null)
            {
                Module1.COleDispatchDriver_ReleaseDispatch(this.m_pOleDisp);
                COleDispatchDriver* pOleDisp = this.m_pOleDisp;
                if (pOleDisp != null)
                {
                    Module1.COleDispatchDriver_ReleaseDispatch(pOleDisp);
                    Module1.delete((void*)pOleDisp, 8U);
                }
                this.m_pOleDisp = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Deinitialize();
            }
            else
            {
                this.Deinitialize();
            }
        }
        /// <summary>
        /// SuppressFinalize follows the release so the finalizer does not run Deinitialize again
        /// for an object already cleaned up.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
