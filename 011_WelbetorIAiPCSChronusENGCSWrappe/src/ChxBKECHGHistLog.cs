/*
 * Holds pointers to a native CBKECHGHistLog object and an HINSTANCE__ handle, and disposal calls
 * Deinitialize.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    public partial class ChxBKECHGHistLog
        : IDisposable
    {
        private unsafe CBKECHGHistLog* histLog;

        private unsafe HINSTANCE__* s_hInstance;

        /// <summary>
        /// Returns the stored pointer, not a copy, so the caller works on the same native object.
        /// </summary>
        public unsafe CBKECHGHistLog* GetHistLog()
        {
            return histLog;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            Deinitialize();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
