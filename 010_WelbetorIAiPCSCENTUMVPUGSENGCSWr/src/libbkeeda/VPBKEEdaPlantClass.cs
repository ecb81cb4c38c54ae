/*
 * Wraps a pointer to a native plant-class object and forwards Open and Close to it, returning the
 * native status codes unchanged. Open copies the project name into unmanaged ANSI memory for the
 * duration of the call. Disposal, in either path, only sets the pointer field to null and does not
 * destruct or free the native object.
 */
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    public class VPBKEEdaPlantClass : IDisposable
    {
        /// <summary>
        /// Passed to both Open and Close. It is null after Dispose, so later calls hand a null
        /// pointer to the native side.
        /// </summary>
        private unsafe CBKEEdaPlantClass* edaPlantClass;

        private bool disposed;

        private unsafe void Destroy()
        {
            if (this.edaPlantClass != null)
            {
                this.edaPlantClass = null;
            }
            this.disposed = true;
        }

        private unsafe void ReleaseNative()
        {
            if (this.edaPlantClass != null)
            {
                this.edaPlantClass = null;
            }
        }

        /// <summary>
        /// A null project is passed as a null pointer, and the mode is forwarded as is. The
        /// temporary copy is freed after the call returns, and FreeHGlobal does nothing when
        /// nothing was allocated.
        /// </summary>
        public unsafe uint Open(string pcszProject, uint nMode)
        {
            IntPtr intPtr = IntPtr.Zero;
            if (pcszProject != null)
            {
                intPtr = Marshal.StringToHGlobalAnsi(pcszProject);
            }
            uint result = CBKEEdaPlantClass.Open(this.edaPlantClass, ((sbyte*)intPtr.ToPointer()), nMode);
            Marshal.FreeHGlobal(intPtr);
            return result;
        }

        public unsafe uint Close()
        {
            return CBKEEdaPlantClass.Close(this.edaPlantClass);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The disposing path clears the pointer and sets the disposed flag. The finalizer path
            // only clears the pointer.
            if (disposing)
            {
                this.Destroy();
                return;
            }
            if (this.edaPlantClass != null)
            {
                this.edaPlantClass = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
