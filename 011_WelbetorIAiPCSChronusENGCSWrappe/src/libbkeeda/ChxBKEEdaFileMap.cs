/*
 * Wraps a native CBKEEdaFileMap object built in the constructor from 72 bytes of native memory.
 * GetMapAddress and ConvFileAddr read pointer fields straight out of that object, so they need a
 * non-null pointer. ConvFileAddr turns an address inside the map into an offset from the stored
 * base. CheckInitialized, AddModifyList, CommitAll and Rollback forward to native functions with
 * the stored pointer and return their status codes; Close forwards the same way but returns
 * nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda
{
    public partial class ChxBKEEdaFileMap
        : IDisposable
    {
        private unsafe CBKEEdaFileMap* edaFileMap;

        public unsafe ChxBKEEdaFileMap()
        {
            // Null for a new instance, so this block always runs here.
            if (edaFileMap == null)
            {
                CBKEEdaFileMap* memory = (CBKEEdaFileMap*)Module1.Allocate(72u);
                bool constructed = false;
                CBKEEdaFileMap* instance;
                try
                {
                    if (memory != null)
                    {
                        instance = Module1.CBKEEdaFileMap_Constructor(memory);
                    }
                    else
                    {
                        instance = null;
                    }
                    // Set only after the native constructor returns, so the finally block frees
                    // the raw memory just when that constructor threw.
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)&Module1.OperatorDelete, (void*)memory);
                    }
                }
                edaFileMap = instance;
            }
        }

        public unsafe uint CheckInitialized([MarshalAs(UnmanagedType.U1)]bool bInitalized)
        {
            // The bool crosses as 1 or 0; the parameterless overload fixes it at 1.
            return Module1.CBKEEdaFileMap_CheckInitialized(edaFileMap, bInitalized ? 1 : 0);
        }

        public unsafe uint CheckInitialized()
        {
            return Module1.CBKEEdaFileMap_CheckInitialized(edaFileMap, 1);
        }

        /// <summary>
        /// Reads the map address, a pointer-sized value at offset 16 of the native object.
        /// </summary>
        public unsafe IntPtr GetMapAddress()
        {
            return new IntPtr(*(void**)((byte*)edaFileMap + 16));
        }

        /// <summary>
        /// Subtracts the map base, the pointer stored after the map address (offset 20 in a 32-bit
        /// process), from the given address. For example, with 0x00510000 stored there, 0x00510040
        /// becomes 0x40. Null is returned as null rather than offset.
        /// </summary>
        public unsafe IntPtr ConvFileAddr(IntPtr pvMapAddr)
        {
            void* value;
            void* ptr = pvMapAddr.ToPointer();
            if (ptr != null)
            {
                // Adding sizeof(void*) reads the slot just after the map address in either pointer
                // size, which is offset 24 in a 64-bit process.
                value = (void*)((byte*)ptr - *(byte**)((byte*)edaFileMap + 16 + sizeof(void*)));
            }
            else
            {
                value = null;
            }
            return new IntPtr(value);
        }

        public unsafe uint AddModifyList(IntPtr nOffset, uint nSize)
        {
            // The offset is passed as a raw pointer-sized value and nSize unchanged.
            return Module1.CBKEEdaFileMap_AddModifyList(edaFileMap, nOffset.ToPointer(), nSize);
        }

        public unsafe uint CommitAll()
        {
            return Module1.CBKEEdaFileMap_CommitAll(edaFileMap);
        }

        public unsafe uint Rollback()
        {
            return Module1.CBKEEdaFileMap_Rollback(edaFileMap);
        }

        public unsafe void Close()
        {
            Module1.CBKEEdaFileMap_Close(edaFileMap);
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
