/*
 * Holds native pointers to a reader and a checker and forwards Cleanup and Cancel requests to the
 * reader. Disposing only clears both pointers and frees nothing itself.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.FCSReadBeforeWrite.ReadOpeMarkFromFCS
{
    using System;
    using System.Runtime.InteropServices;

    public partial class CBKHAlarmSetpointReadOpeMark : IDisposable
    {
        /// <summary>
        /// Native reader that Cleanup and Cancel act on; both calls do nothing while it is null, as
        /// it is after construction.
        /// </summary>
        private unsafe PDBH.CBKHASPReadOpeMarkPDBH* m_pReadOpeMarkPDBH;
        private unsafe CheckOpeMark.CBKHAlarmSetpointCheckOpeMark* m_pCheckOpeMark;

        public unsafe CBKHAlarmSetpointReadOpeMark()
        {
            this.m_pReadOpeMarkPDBH = null;
            this.m_pCheckOpeMark = null;
        }

        public unsafe void Cleanup()
        {
            // The null check lets Cleanup, and Cancel below, run safely before the reader is set
            // or after disposal.
            if (this.m_pReadOpeMarkPDBH != null)
            {
                this.m_pReadOpeMarkPDBH->Cleanup();
            }
        }

        public unsafe void Cancel()
        {
            if (this.m_pReadOpeMarkPDBH != null)
            {
                this.m_pReadOpeMarkPDBH->Cancel();
            }
        }

        private unsafe void DestroyNativeObjects()
        {
            // Nothing here creates the native reader or checker, so dropping the pointers is all
            // there is to release.
            this.m_pReadOpeMarkPDBH = null;
            this.m_pCheckOpeMark = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            // A false argument leaves both pointers unchanged.
            if (isDisposing)
            {
                this.DestroyNativeObjects();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            // Stops any finalizer from repeating the work already done by Dispose(true).
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
