using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
    /// <summary>
    /// Process-database requests that are not reads or writes.
    /// </summary>
    public interface IPdbhOther
    {
        /// <summary>
        /// Cancels the asynchronous request running on a process-database connection; 0 on
        /// success, otherwise the error code built by BkCommon.ToErrorCode.
        /// </summary>
        UInt64 PdProCancel(IntPtr handle);
    }
}
