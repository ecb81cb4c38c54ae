namespace msclr.interop
{
#region Using Directives
using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH;
#endregion

///<summary>
///For Deep Marshal : converting the .Net type to the Native type and so on.
///</summary> 
	internal class OdtMultiProjectHandle : context_node_base, IDisposable
	{		 
		 /// <summary>
		 /// Owned native copy, set to null once freed.
		 /// </summary>
		 unsafe private _OdtMultiProject *toPtr;

		 unsafe private void FinalizeInternal()
		 {
			_OdtMultiProject *fPtr = toPtr;
			if (fPtr != null)
			{
				// 384 must match the native struct size that the marshalled layout gives.
				Module1.delete(fPtr, 384u);
				toPtr = null;
			}
		 }

		 [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions] 
		 protected virtual void Dispose(Boolean disposing) 
		 {
			 if(disposing) 
			 {
				// Both paths free the native copy, which needs no managed state.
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
