/*
 * Owns a native buffer pointer and releases it by passing it to Module1.delete with size 256,
 * setting the pointer to null so a second Dispose skips the delete.
 */
using System;

namespace msclr.interop
{
	internal unsafe class NativeBufferHandle : context_node_base, IDisposable
	{
		private _OdtStnInf* toPtr;

		private void FreeBuffer()
		{
			_OdtStnInf* buffer = toPtr;
			if (buffer != null)
			{
				Module1.delete(buffer, 256u);
				toPtr = null;
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			FreeBuffer();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
