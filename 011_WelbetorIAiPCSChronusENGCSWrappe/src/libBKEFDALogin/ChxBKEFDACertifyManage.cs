/*
 * Wraps a native CBKEFDACertifyManage object built in a 4-byte block and offers one check,
 * IsLogonSystemView. That check forwards its arguments to the native library with the program name
 * converted to an ANSI string. Dispose, Delete and the finalizer all reach Deinitialize, which
 * clears the native pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libBKEFDALogin
{
    public class ChxBKEFDACertifyManage : IDisposable
    {
        private unsafe CBKEFDACertifyManage* fdaCertifyManage;
        private bool disposed;

        public unsafe ChxBKEFDACertifyManage()
        {
            if (this.fdaCertifyManage == null)
            {
                // A null block leaves the field null; if the native constructor throws, the 4
                // bytes are freed and the exception rethrown.
                CBKEFDACertifyManage* ptr = (CBKEFDACertifyManage*)Module1.Allocate(4U);
                try
                {
                    if (ptr != null)
                    {
                        this.fdaCertifyManage = Module1.CBKEFDACertifyManage_Constructor(ptr);
                    }
                    else
                    {
                        this.fdaCertifyManage = null;
                    }
                }
                catch
                {
                    Module1.delete((void*)ptr, 4U);
                    throw;
                }
            }
            this.disposed = false;
        }
        ~ChxBKEFDACertifyManage()
        {
            this.Dispose(false);
        }
        private void Delete()
        {
            this.Deinitialize();
            this.disposed = true;
        }
        private unsafe void Deinitialize()
        {
            if (this.fdaCertifyManage != null)
            {
                this.fdaCertifyManage = null;
            }
        }
        /// <summary>
        /// The native call does not take the instance pointer, so the result depends only on the
        /// four arguments. A null name is passed as a null pointer, and a nonzero native result
        /// becomes true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsLogonSystemView(uint nFunctionType, uint u32ProgramID, string pcszProgramName, uint u32Operation)
        {
            IntPtr programName = IntPtr.Zero;
            if (pcszProgramName != null)
            {
                programName = Marshal.StringToHGlobalAnsi(pcszProgramName);
            }
            bool result = Module1.CBKEFDACertifyManage_IsLogonSystemView(nFunctionType, u32ProgramID, (sbyte*)programName.ToPointer(), u32Operation) != 0;
            Marshal.FreeHGlobal(programName);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Only explicit disposal and Delete set disposed; the finalizer path clears the
                // pointer without touching the flag.
                this.Deinitialize();
                this.disposed = true;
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
