/*
 * Owns a pointer to a native _OdtFileHeader block. Dispose frees it through Module1.delete with
 * the size 512 and nulls the field, so repeated calls free it only once.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;

namespace msclr
{
	namespace interop
	{
		internal class OdtFileHeaderNativeHandle : context_node_base, IDisposable
		{
			private unsafe _OdtFileHeader* toPtr;

			private void Destroy()
			{
				ReleaseNative();
			}

			private unsafe void ReleaseNative()
			{
				_OdtFileHeader* ptr = this.toPtr;
				if (ptr != null)
				{
					Module1.delete((void*)ptr, 512);
					this.toPtr = null;
				}
			}

			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose(bool disposing)
			{
				this.ReleaseNative();
			}

			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
	}
}
