using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
    /// <summary>
    /// Synchronous process-database access.
    /// </summary>
    public interface IPdbhProcessSyncronization : IDisposable
    {
    }
}
