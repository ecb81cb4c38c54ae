/*
 * Owns a 308-byte native CBKECSEdaInstAll object created in the constructor and destroyed by
 * ReleaseInstance on disposal. The one-argument and no-argument ReadFile overloads forward to a
 * two-argument ReadFile and fill omitted arguments with null. SetUseInst0015sp writes a flag
 * directly into the native object's memory.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    public partial class CBKECSEdaInstWrapper
        : IDisposable
    {
        private unsafe CBKECSEdaInstAll* m_pBKECSEdaInstAll;

        public unsafe CBKECSEdaInstWrapper()
        {
            // This size must match the size passed to delete in the finally block and in
            // ReleaseInstance.
            CBKECSEdaInstAll* memory = (CBKECSEdaInstAll*)Module1.Allocate(308u);
            bool constructed = false;
            CBKECSEdaInstAll* instance;
            try
            {
                if (memory != null)
                {
                    instance = Module1.CBKECSEdaInstAll_Constructor(memory);
                }
                else
                {
                    instance = null;
                }
                // Reached only when the native constructor returned; if it threw, the finally
                // block frees the raw block with the sized delete and the exception leaves the
                // constructor.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*)memory, 308u);
                }
            }
            m_pBKECSEdaInstAll = instance;
        }

        /// <summary>
        /// Calls CBKECSEdaInstAll_Destructor before delete, and nulls the field afterwards, so a
        /// second call frees nothing twice.
        /// </summary>
        private unsafe void ReleaseInstance()
        {
            CBKECSEdaInstAll* instance = m_pBKECSEdaInstAll;
            if (instance != null)
            {
                Module1.CBKECSEdaInstAll_Destructor(instance);
                Module1.delete((void*)instance, 308u);
                m_pBKECSEdaInstAll = null;
            }
        }

        public uint ReadFile()
        {
            return ReadFile(null, null);
        }

        public uint ReadFile(string projectName)
        {
            return ReadFile(projectName, null);
        }

        public unsafe void SetUseInst0015sp([MarshalAs(UnmanagedType.U1)]bool useInst0015sp)
        {
            // Writes a 32-bit 1 or 0 at byte offset 304, the last four bytes of the 308-byte
            // object; the pointer is not checked for null.
            if (useInst0015sp)
            {
                *(int*)((byte*)m_pBKECSEdaInstAll + 304) = 1;
            }
            else
            {
                *(int*)((byte*)m_pBKECSEdaInstAll + 304) = 0;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            ReleaseInstance();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
