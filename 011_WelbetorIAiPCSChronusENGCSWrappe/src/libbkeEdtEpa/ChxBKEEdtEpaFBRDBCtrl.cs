/*
 * Wraps a native CBKEEdtEpaFBRDBCtrl object built in a 32-byte block and exposes OpenFBRDB and
 * CloseFBRDB, which take a project and a station name. Each call converts both names to temporary
 * ANSI buffers and passes them with the native object pointer. It then frees the buffers and
 * returns the native status code unchanged. Dispose, Delete and the finalizer all call
 * Deinitialize.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeEdtEpa
{
    public partial class ChxBKEEdtEpaFBRDBCtrl : IDisposable
    {
        private unsafe CBKEEdtEpaFBRDBCtrl* edtEpaFBRDBCtrl;

        public unsafe ChxBKEEdtEpaFBRDBCtrl()
        {
            if (this.edtEpaFBRDBCtrl == null)
            {
                // A null block leaves the field null; if the native constructor throws, the 32
                // bytes are freed with delete before the exception is rethrown.
                CBKEEdtEpaFBRDBCtrl* ptr = (CBKEEdtEpaFBRDBCtrl*)Module1.Allocate(32U);
                try
                {
                    if (ptr != null)
                    {
                        this.edtEpaFBRDBCtrl = Module1.CBKEEdtEpaFBRDBCtrl_Constructor(ptr);
                    }
                    else
                    {
                        this.edtEpaFBRDBCtrl = null;
                    }
                }
                catch
                {
                    Module1.delete((void*)ptr, 32U);
                    throw;
                }
            }
        }
        ~ChxBKEEdtEpaFBRDBCtrl()
        {
            this.Dispose(false);
        }
        private void Delete()
        {
            this.Deinitialize();
        }
        public unsafe uint OpenFBRDB(string pszProjectName, string pszStationName)
        {
            IntPtr projectName = IntPtr.Zero;
            // A null name stays IntPtr.Zero and reaches the native side as a null pointer. Other
            // strings are converted to the system ANSI code page, so characters it cannot
            // represent do not arrive unchanged.
            if (pszProjectName != null)
            {
                projectName = Marshal.StringToHGlobalAnsi(pszProjectName);
            }
            IntPtr stationName = IntPtr.Zero;
            if (pszStationName != null)
            {
                stationName = Marshal.StringToHGlobalAnsi(pszStationName);
            }
            uint result = Module1.CBKEEdtEpaFBRDBCtrl_OpenFBRDB(this.edtEpaFBRDBCtrl, (sbyte*)projectName.ToPointer(), (sbyte*)stationName.ToPointer());
            // Both buffers are freed after the call; the returned status is whatever the native
            // function reported.
            Marshal.FreeHGlobal(projectName);
            Marshal.FreeHGlobal(stationName);
            return result;
        }
        public unsafe uint CloseFBRDB(string pszProjectName, string pszStationName)
        {
            IntPtr projectName = IntPtr.Zero;
            if (pszProjectName != null)
            {
                projectName = Marshal.StringToHGlobalAnsi(pszProjectName);
            }
            IntPtr stationName = IntPtr.Zero;
            if (pszStationName != null)
            {
                stationName = Marshal.StringToHGlobalAnsi(pszStationName);
            }
            // Same marshalling as OpenFBRDB: both names are converted and freed the same way.
            uint result = Module1.CBKEEdtEpaFBRDBCtrl_CloseFBRDB(this.edtEpaFBRDBCtrl, (sbyte*)projectName.ToPointer(), (sbyte*)stationName.ToPointer());
            Marshal.FreeHGlobal(projectName);
            Marshal.FreeHGlobal(stationName);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Deinitialize();
            }
            else
            {
                this.Deinitialize();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
