using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
    /// <summary>
    /// Asynchronous process-database access.
    /// </summary>
    public interface IPdbhProcessAsynchronous : IDisposable
    {
        /// <summary>
        /// Cancels the asynchronous request running on this connection.
        /// </summary>
        UInt64 PdProCancel();
    }
}
