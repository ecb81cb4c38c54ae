/*
 * Manages native memory created while marshaling data for native calls. When marshal_context is
 * disposed, it disposes each object in its cleanup list that implements IDisposable. Each holder
 * class owns one native allocation and frees it in Dispose. NativePointerHolder owns a native
 * sbyte buffer released through Module1.OperatorDeleteArray. UnmanagedUnicodeString owns a
 * global-heap UTF-16 copy of a string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr
{
    namespace interop
    {
        internal class context_node_base
        {
            public static bool _Needs_Context = true;
        }

        /// <summary>
        /// コンテキスト インスタンスの自動変数のライフサイクルを管理
        /// </summary>
        internal class marshal_context : IDisposable
        {
            // This list contains all cleanup objects that need to be called when
            // the context is disposed.
            internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

            private void CleanUp()
            {
                // Items that do not implement IDisposable are skipped. The list is not cleared
                // afterwards, so if the context is disposed twice, its items see Dispose again.
                foreach (object item in this._clean_up_list)
                {
                    IDisposable disposable = item as IDisposable;
                    if (disposable != null)
                    {   disposable.Dispose();   }
                }
            }

            /// <summary>
            /// インスタンスによって占有されるリソースを解放
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {   this.CleanUp();   }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            public class ScopeGuard
            {
            }

            public class DisposeGuard
            {
            }
        }

        internal class NativePointerHolder : context_node_base, IDisposable
        {
            private unsafe sbyte* _ptr;

            private unsafe void ReleasePointer()
            {
                Module1.OperatorDeleteArray(this._ptr);
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual unsafe void Dispose(bool disposing)
            {
                // Both branches free the same pointer through OperatorDeleteArray.
                if (disposing)
                {   Module1.OperatorDeleteArray(this._ptr);   }
                else
                {   this.ReleasePointer();   }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        internal class UnmanagedUnicodeString : context_node_base, IDisposable
        {
            private IntPtr _ip;

            public unsafe UnmanagedUnicodeString(char** _to_object, string _from_object)
            {
                // Copies the string as UTF-16 into global heap memory and writes its address into
                // the caller's char* slot. A null string gives a zero pointer, which Release then
                // skips.
                _ip = Marshal.StringToHGlobalUni(_from_object);
                _to_object[0] = (char*)_ip.ToPointer();
            }

            private void Release()
            {
                if (_ip != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(_ip);
                }
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose(bool disposing)
            {
                // Frees the copy whether or not disposing is true. After this, the char* handed
                // out by the constructor no longer points to valid memory, so native code must be
                // finished with it first.
                this.Release();
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
