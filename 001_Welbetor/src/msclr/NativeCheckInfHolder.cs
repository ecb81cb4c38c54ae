/*
 * Owns one native _OdtCheckInf pointer and releases it through Module1.delete on Dispose.
 * DeleteCheckInf resets the pointer to null, so repeated Dispose calls release it only once.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace msclr
{
	namespace interop
	{
		internal class NativeCheckInfHolder : context_node_base, IDisposable
		{
			private unsafe _OdtCheckInf* toPtr;

			private unsafe void DeleteCheckInf()
			{
				_OdtCheckInf* ptr = toPtr;
				// A null pointer means nothing is held, or it has already been released.
				if (ptr != null)
				{
					Module1.delete((void*)ptr, 24U);
					toPtr = null;
				}
			}

            /// <summary>
            /// Both branches release the pointer in the same way.
            /// </summary>
            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    this.DeleteCheckInf();
                }
                else
                {
                    this.DeleteCheckInf();
                }
            }

            public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
	}
}
