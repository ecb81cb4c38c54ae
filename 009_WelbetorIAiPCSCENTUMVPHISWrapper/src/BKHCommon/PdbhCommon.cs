using System;
using System.Threading;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.BKHCommon
{
    /// <summary>
    /// One connection to the process database, opened on construction and closed by Dispose or
    /// the finalizer.
    /// </summary>
    public class PdbhCommon : IDisposable
    {
        private IntPtr pdbh = IntPtr.Zero;

        /// <summary>
        /// Opens a connection to the process database of a project.
        /// </summary>
        /// <param name="projectName">Project name (null: the station's own project).</param>
        /// <param name="readMax">Number of records to acquire at one time.</param>
        /// <param name="hEvent">Event set when an asynchronous request ends (may be null).</param>
        public PdbhCommon(String projectName, Int32 readMax, EventWaitHandle hEvent)
        {
            pdbh = Module1.PdbhOpen(projectName, readMax, hEvent);
        }

        /// <summary>
        /// Opens a connection to the station's own project with the runtime's record count.
        /// </summary>
        public PdbhCommon()
            : this(null, 0, null)
        {
        }

        ~PdbhCommon()
        {
            Dispose(false);
        }

        /// <summary>
        /// Native connection handle; IntPtr.Zero when the open failed or after Dispose.
        /// </summary>
        public IntPtr PdbhPointer
        {
            get { return pdbh; }
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (pdbh != IntPtr.Zero)
            {
                Module1.PdbhClose(pdbh);
                pdbh = IntPtr.Zero;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
