/*
 * Wraps a native CBKEEdaPlantClass object constructed in 144 bytes of native memory. Open copies
 * the project name to an ANSI string on the unmanaged heap for the native call and frees it
 * afterwards. Close forwards to the native object and Dispose calls Deinitialize.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda
{
    public partial class ChxBKEEdaPlantClass
        : IDisposable
    {
        private unsafe CBKEEdaPlantClass* edaPlantClass;

        public unsafe ChxBKEEdaPlantClass()
        {
            if (edaPlantClass == null)
            {
                CBKEEdaPlantClass* memory = (CBKEEdaPlantClass*)Module1.Allocate(144u);
                bool constructed = false;
                CBKEEdaPlantClass* instance;
                try
                {
                    if (memory != null)
                    {
                        instance = Module1.CBKEEdaPlantClass_Constructor(memory);
                    }
                    else
                    {
                        instance = null;
                    }
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)&Module1.OperatorDelete, (void*)memory);
                    }
                }
                edaPlantClass = instance;
            }
        }

        public unsafe uint Open(string pcszProject, uint nMode)
        {
            // A null project name reaches native code as a null pointer rather than an empty
            // string.
            IntPtr nativeProject = IntPtr.Zero;
            if (pcszProject != null)
            {
                // The ANSI conversion uses the system code page, so characters it cannot represent
                // are replaced before the native side sees them.
                nativeProject = Marshal.StringToHGlobalAnsi(pcszProject);
            }
            uint result = Module1.CBKEEdaPlantClass_Open(edaPlantClass, (sbyte*)(void*)nativeProject, nMode);
            // FreeHGlobal does nothing for IntPtr.Zero, so the null case needs no check; if the
            // native Open throws, this line is skipped.
            Marshal.FreeHGlobal(nativeProject);
            return result;
        }

        public unsafe uint Close()
        {
            return Module1.CBKEEdaPlantClass_Close(edaPlantClass);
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
