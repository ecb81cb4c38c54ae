using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
    /// <summary>
    /// Asynchronous process-database access.
    /// </summary>
    public interface IPdbhProcessAsynchronous : IDisposable
    {
    }
}
