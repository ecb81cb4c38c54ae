/*
 * Implements the standard dispose pattern with no fields and no native resources, so constructing
 * and disposing it does nothing beyond suppressing finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    public class CAMSSpecialInstInfoAccessor
        : IDisposable
    {
        public CAMSSpecialInstInfoAccessor()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
