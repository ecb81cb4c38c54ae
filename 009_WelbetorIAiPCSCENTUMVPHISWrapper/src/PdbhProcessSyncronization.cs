using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.BKHCommon;


namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
	/// <summary>
	/// PDBH syncronization class.
	/// </summary>
    public class PdbhProcessSyncronization : IPdbhProcessSyncronization
    {
        /// <summary>
        /// Connection used by this instance; it is released by Dispose or by the finalizer.
        /// </summary>
        private PdbhCommon Common = null;
        private Boolean disposed = false;
        /// <summary>
        /// Constructor for PdbhProcessSyncronization class.
        /// </summary>
        /// <param name="projectName"> Project name.</param>
        /// <param name="readMax"> Number of records to acquire at one time.</param>
        public PdbhProcessSyncronization(String projectName, Int32 readMax)
        {
            // Passes null for the event handle, unlike the asynchronous class, which takes one
            // from the caller.
            Common = new PdbhCommon(projectName, readMax, null);
        }

        /// <summary>
        /// Constructor for PdbhProcessSyncronization class.
        /// </summary>
        public PdbhProcessSyncronization()
        {
            Common = new PdbhCommon();
        }

        /// <summary>
        /// Finalizer for PdbhProcessSyncronization class.
        /// </summary>
        ~PdbhProcessSyncronization()
        {
            Dispose(false);
        }

        /// <summary>
        /// The Dispose method.
        /// </summary>
        /// <param name="disposing">The disposing flag.</param>
        protected virtual void Dispose(Boolean disposing)
        {
            // Both branches dispose Common; disposed is set only on explicit disposal.
            if (disposing)
            {
                if (Common != null)
                {
                    Common.Dispose();
                }
                disposed = true;
            }
            else
            {
                if (Common != null)
                {
                    Common.Dispose();
                }
            }
        }

        /// <summary>
        /// The Dispose method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Keeps the finalizer from disposing Common a second time.
            GC.SuppressFinalize(this);
        }
    }
}
