/*
 * Wraps native history-database calls in a managed class. PutLogAndFile and CheckAccessPermission
 * copy each string argument into unmanaged ANSI memory, pass the raw pointers to Module1
 * functions, and then free the copies. PutLogAndFile reads both log pointers from a
 * VPBKEFDAHistLog, so that object's SetData should fill both logs before it is passed in. Dispose
 * clears the held pointer and marks the object disposed. DisConnect is static and needs no
 * instance.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using static Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.Module1;


namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.LibBKEFDAHistDB
{
    public unsafe class  VPBKEFDADBAccess: IDisposable
    {
        private CBKEFDADBAccess* fdaDBAccess;
        private CBKECHGHISTSVRAccess* chgDBAccess;

        #region IDisposable Support

        private bool disposed = false;

        public uint PutLogAndFile(uint nFunctionType, string pcszProject, string pcszStation, uint nMsgOut, VPBKEFDAHistLog HistLog, string pcszPath)
        {
            uint fdaResult;
            uint chgResult;
            IntPtr Path;
            IntPtr station;
            // A null string stays IntPtr.Zero, so the native side gets a null pointer rather than
            // an empty string. FreeHGlobal does nothing with IntPtr.Zero, so the later frees need
            // no null check.
            IntPtr project = IntPtr.Zero;
            if (pcszProject != null)
            {
                project = Marshal.StringToHGlobalAnsi(pcszProject);
            }
            station = IntPtr.Zero;
            if (pcszStation != null)
            {
                station = Marshal.StringToHGlobalAnsi(pcszStation);
            }
            Path = IntPtr.Zero;
            if (pcszPath != null)
            {
                Path = Marshal.StringToHGlobalAnsi(pcszPath);
            }
            // Both native calls reuse the same three buffers, so the buffers are freed only after
            // the second call returns.
            fdaResult = Module1.CBKEFDADBAccess_PutLogAndFile(nFunctionType, (sbyte*)project.ToPointer(), (sbyte*)station.ToPointer(), nMsgOut, HistLog.GetHistLog(), (sbyte*)Path.ToPointer());
            chgResult = Module1.CBKECHGHISTSVRAccess_PutLogAndFile(nFunctionType, (sbyte*)project.ToPointer(), (sbyte*)station.ToPointer(), nMsgOut, (sbyte*)Path.ToPointer(), HistLog.GetCHGHistLog());
            Marshal.FreeHGlobal(project);
            Marshal.FreeHGlobal(station);
            Marshal.FreeHGlobal(Path);
            uint result;
            // A nonzero code from the second call takes priority over the first call's code:
            // fdaResult 5 and chgResult 0 give 5, fdaResult 0 and chgResult 3 give 3, and
            // fdaResult 5 and chgResult 3 give 3.
            if (chgResult == 0)
            {
                result = fdaResult;
            }
            else
            {
                result = chgResult;
            }
            return result;
        }

        public uint CheckAccessPermission(uint nFunctionType, uint u32ProgramID, uint u32OperationID, uint nMsgOut, string pcszProject, string pcszStation, string pcszPath)
        {
            IntPtr path;
            IntPtr station;
            IntPtr project = IntPtr.Zero;
            if (pcszProject != null)
            {
                project = Marshal.StringToHGlobalAnsi(pcszProject);
            }
            station = IntPtr.Zero;
            if (pcszStation != null)
            {
                station = Marshal.StringToHGlobalAnsi(pcszStation);
            }
            path = IntPtr.Zero;
            if (pcszPath != null)
            {
                path = Marshal.StringToHGlobalAnsi(pcszPath);
            }
            // The program ID is narrowed to ushort and keeps only its low 16 bits, so 65537 is
            // passed as 1.
            uint result = Module1.CBKEFDADBAccess_CheckAccessPermission(nFunctionType, (ushort)u32ProgramID, u32OperationID, nMsgOut, (sbyte*)project.ToPointer(), (sbyte*)station.ToPointer(), (sbyte*)path.ToPointer());
            Marshal.FreeHGlobal(project);
            Marshal.FreeHGlobal(station);
            Marshal.FreeHGlobal(path);
            return result;
        }

        /// <summary>
        /// Static, so it disconnects through Module1 without touching any instance state.
        /// </summary>
        public static void DisConnect()
        {
            Module1.CBKECHGHISTSVRAccess_DisconnectSvr();
        }

        private void Destroy()
        {
            if (fdaDBAccess != null)
            {
                fdaDBAccess = null;
            }

            disposed = true;
        }

        private void Release()
        {
            if (fdaDBAccess != null)
            {
                fdaDBAccess = null;
            }

        }

        /// <summary>
        /// When disposing is true, Destroy also sets the disposed flag; when it is false, only the
        /// pointer is cleared.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                if (fdaDBAccess != null)
                {
                    fdaDBAccess = null;
                }
            }
        }

        /// <summary>
        /// Summary for Dispose
        /// </summary>
        public void Dispose()
        {
            // Do not change this code.  Put cleanup here inside class Dispose(bool disposing).
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
