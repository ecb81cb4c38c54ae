namespace msclr.interop
{
#region Using Directives
using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH;
#endregion

///<summary>
///For Deep Marshal : converting the .Net type to the Native type and so on.
///</summary> 
	internal class OdtDomTableHandle : context_node_base, IDisposable
	{		 
		 /// <summary>
		 /// Owned native copy; it stays null once freed, so a second free is skipped.
		 /// </summary>
		 unsafe private _OdtDomTable *toPtr;

		 unsafe private void FinalizeInternal()
		 {
			_OdtDomTable *fPtr = toPtr;
			if (fPtr != null)
			{
				// The size 2 must match the native struct, two one-byte domains.
				Module1.delete(fPtr, 2u);
				toPtr = null;
			}
		 }

		 [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions] 
		 protected virtual void Dispose(Boolean disposing) 
		 {
			 // Both branches free the same way, because the buffer is native memory and no managed
			 // object is reached.
			 if(disposing) 
			 {
				FinalizeInternal();
			 } 
			 else 
			 {
				FinalizeInternal();
			 } 
		 }

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
