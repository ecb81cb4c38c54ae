/*
 * Copies a managed string into unmanaged memory as UTF-16 with Marshal.StringToHGlobalUni, hands
 * that pointer to the caller through _to_object, and frees the block with Marshal.FreeHGlobal on
 * Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr
{
    namespace interop
    {
        internal class UnmanagedString : context_node_base, IDisposable
        {
            private IntPtr _ip;

            /// <summary>
            /// The char pointer written to *_to_object is valid only until this object is disposed;
            /// after that it points to freed memory.
            /// </summary>
            public unsafe UnmanagedString(char** _to_object, string _from_object)
            {
                this._ip = Marshal.StringToHGlobalUni(_from_object);
                *_to_object = (char*)this._ip.ToPointer();
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    this.Free();
                }
                else
                {
                    this.Free();
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            private void Free()
            {
                if (this._ip != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(this._ip);
                }
            }
        }
    }
}
