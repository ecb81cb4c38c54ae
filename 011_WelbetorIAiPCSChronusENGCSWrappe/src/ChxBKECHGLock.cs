/*
 * Builds two native CBKEEdaLock objects, a project lock and a backup lock, each from 44 bytes of
 * native memory with the same allocate-then-construct pattern. Unlock releases both in that order
 * and reports one status, and Dispose passes cleanup to Deinitialize.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    public partial class ChxBKECHGLock
        : IDisposable
    {
        private unsafe CBKEEdaLock* m_pBKEEdaProjectLock;

        private unsafe CBKEEdaLock* m_pBKEEdaBackupLock;

        public unsafe ChxBKECHGLock()
        {
            if (m_pBKEEdaProjectLock == null)
            {
                // A null allocation skips the native constructor and leaves this field null.
                CBKEEdaLock* memory = (CBKEEdaLock*)Module1.Allocate(44u);
                bool constructed = false;
                CBKEEdaLock* instance;
                try
                {
                    if (memory != null)
                    {
                        instance = Module1.CBKEEdaLock_Constructor(memory);
                    }
                    else
                    {
                        instance = null;
                    }
                    // Set only once the native constructor returns; if it threw, the finally block
                    // frees the raw memory and the exception leaves the constructor before the
                    // backup lock is built.
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)&Module1.OperatorDelete, (void*)memory);
                    }
                }
                m_pBKEEdaProjectLock = instance;
            }
            if (m_pBKEEdaBackupLock == null)
            {
                CBKEEdaLock* memory = (CBKEEdaLock*)Module1.Allocate(44u);
                bool constructed = false;
                CBKEEdaLock* instance;
                try
                {
                    if (memory != null)
                    {
                        instance = Module1.CBKEEdaLock_Constructor(memory);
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
                m_pBKEEdaBackupLock = instance;
            }
        }

        public unsafe uint Unlock()
        {
            uint result;
            try
            {
                result = Module1.CBKEEdaLock_Unlock(m_pBKEEdaProjectLock);
                // Replaces the project lock's status, so the returned value is the backup lock's
                // unlock result.
                result = Module1.CBKEEdaLock_Unlock(m_pBKEEdaBackupLock);
            }
            catch (Exception)
            {
                // If either native call throws, Module1.GetLastError is returned instead; a throw
                // from the project unlock also means the backup lock is not unlocked.
                result = Module1.GetLastError();
            }
            return result;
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
