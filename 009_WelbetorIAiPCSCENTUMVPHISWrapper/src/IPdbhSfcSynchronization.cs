using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
    /// <summary>
    /// Synchronous access to the SFC data of the process database.
    /// </summary>
    public interface IPdbhSfcSynchronization : IDisposable
    {
    }
}
