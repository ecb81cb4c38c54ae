/*
 * Wraps one native file-path object. InitProject passes the project name to that object as a
 * temporary ANSI string. The path getters forward to the GetBCVOFilePath and GetSystemFilePath
 * helpers of this partial class with fixed keys, return their status, and set pstrPath by
 * reference. Dispose clears the pointer and marks the object disposed.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using static Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.Module1;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    public unsafe partial class VPBKEFilePath : IDisposable
    {
        private CBKEFilePath* filePath;
        #region IDisposable Support

        private bool disposed = false;

        public uint InitProject(string pszProject)
        {
            // A null project name is passed as a null pointer. The buffer is freed after the
            // native call returns, and FreeHGlobal ignores IntPtr.Zero.
            IntPtr project = IntPtr.Zero;
            if (pszProject != null)
            {
                project = Marshal.StringToHGlobalAnsi(pszProject);
            }
            uint result = Module1.CBKEFilePath_InitProject(filePath, (sbyte*)project.ToPointer());
            Marshal.FreeHGlobal(project);
            return result;
        }

        public uint GetBCVOConfigurationFilePath(string pszStnName, ref string pstrPath)
        {
            // The configuration and load getters differ only in the folder key; both pass 0 for
            // the numeric arguments and null for the fourth argument.
            return GetBCVOFilePath(pszStnName, 0, "BCVOFOLDERCONFIGURATION", null, ref pstrPath, 0);
        }

        public uint GetBCVOLoadFilePath(string pszStnName, ref string pstrPath)
        {
            return GetBCVOFilePath(pszStnName, 0, "BCVOFOLDERLOAD", null, ref pstrPath, 0);
        }

        public uint GetEngUnitEdfFilePath(ref string pstrPath)
        {
            // The three system-file getters differ only in the key string passed to
            // GetSystemFilePath.
            return GetSystemFilePath("SYUNTEDF", ref pstrPath);
        }

        public uint GetInstLabelEdfFilePath(ref string pstrPath)
        {
            return GetSystemFilePath("SYSWT", ref pstrPath);
        }

        public uint GetCustomPlantEdfFilePath(ref string pstrPath)
        {
            return GetSystemFilePath("SYPLTEDF", ref pstrPath);
        }

        private void Destroy()
        {
            if (filePath != null)
            {
                filePath = null;
            }

            disposed = true;
        }

        private void Release()
        {
            if(filePath != null)
            {
                filePath = null;
            }

        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                if (filePath != null)
                {
                    filePath = null;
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
