/*
 * Wraps a native CBKEFilePath object in a 32-byte block and exposes InitProject. InitProject
 * passes a project name to the native object as an ANSI string and returns the native status.
 * Dispose, Delete and the finalizer all call Deinitialize.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda
{
    public partial class ChxBKEFilePath : IDisposable
    {
        private unsafe CBKEFilePath* filePath;

        public unsafe ChxBKEFilePath()
        {
            if (this.filePath == null)
            {
                // A null block leaves the field null; if the native constructor throws,
                // ___CxxCallUnwindDelDtor frees the block through OperatorDelete and the exception
                // is rethrown.
                CBKEFilePath* ptr = (CBKEFilePath*)Module1.Allocate(32U);
                try
                {
                    if (ptr != null)
                    {
                        this.filePath = Module1.CBKEFilePath_Constructor(ptr);
                    }
                    else
                    {
                        this.filePath = null;
                    }
                }
                catch
                {
                    Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.OperatorDelete), (void*)ptr);
                    throw;
                }
            }
        }
        ~ChxBKEFilePath()
        {
            this.Dispose(false);
        }
        private void Delete()
        {
            this.Deinitialize();
        }
        public unsafe uint InitProject(string pszProject)
        {
            // A null project name reaches the native side as a null pointer; otherwise a temporary
            // ANSI copy is made and freed after the call returns.
            IntPtr project = IntPtr.Zero;
            if (pszProject != null)
            {
                project = Marshal.StringToHGlobalAnsi(pszProject);
            }
            uint result = Module1.CBKEFilePath_InitProject(this.filePath, (sbyte*)project.ToPointer());
            Marshal.FreeHGlobal(project);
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
