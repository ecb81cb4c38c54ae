using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace msclr
{
	namespace interop
	{
		/// <summary>
		/// Holds one native byte buffer and passes it to Module1.OperatorDeleteArray on Dispose.
		/// </summary>
		internal class UnmanagedBuffer : context_node_base, IDisposable
		{
			private unsafe sbyte* _ptr;

			private unsafe void FreeBuffer()
			{
				Module1.OperatorDeleteArray((void*)this._ptr);
			}

			/// <summary>
			/// Both dispose paths hand the same pointer to Module1.OperatorDeleteArray. _ptr is not reset
			/// afterwards, so the instance must be disposed only once.
			/// </summary>
			[HandleProcessCorruptedStateExceptions]
			protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					Module1.OperatorDeleteArray((void*)this._ptr);
				}
				else
				{
					this.FreeBuffer();
				}
			}

			/// <summary>
			/// Standard dispose pattern; finalization is suppressed after the buffer is handed off.
			/// </summary>
			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
	}
}
