/*
 * Wraps a native CBKEDrwUtil object that this class holds through a raw pointer. The constructor
 * allocates 68 bytes of native memory and runs the native constructor in it, and Dispose passes
 * teardown to Deinitialize.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.BKEEdtCtlDrw
{
    public partial class ChxBKEDrwUtil
        : IDisposable
    {
        private unsafe CBKEDrwUtil* drwUtil;

        public unsafe ChxBKEDrwUtil()
        {
            if (drwUtil == null)
            {
                CBKEDrwUtil* memory = (CBKEDrwUtil*)Module1.Allocate(68u);
                bool constructed = false;
                CBKEDrwUtil* instance;
                try
                {
                    if (memory != null)
                    {
                        instance = Module1.CBKEDrwUtil_Constructor(memory);
                    }
                    else
                    {
                        instance = null;
                    }
                    // Set only after the native constructor returns, so the finally block frees
                    // the raw memory only when that constructor threw; a null allocation leaves
                    // the field null instead.
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)&Module1.OperatorDelete, (void*)memory);
                    }
                }
                drwUtil = instance;
            }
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
