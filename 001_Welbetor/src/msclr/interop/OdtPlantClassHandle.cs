namespace msclr.interop
{
#region Using Directives
using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH;
#endregion

///<summary>
///For Deep Marshal : converting the .Net type to the Native type and so on.
///</summary> 
	internal class OdtPlantClassHandle : context_node_base, IDisposable
	{		 
		 /// <summary>
		 /// Owned native copy; it stays null after release, so a later call does nothing.
		 /// </summary>
		 unsafe private _OdtPlantClass *toPtr;

		 unsafe private void FinalizeInternal()
		 {
			_OdtPlantClass *fPtr = toPtr;
			if (fPtr != null)
			{
				// 32 is the native struct size; it must follow any layout change.
				Module1.delete(fPtr, 32u);
				toPtr = null;
			}
		 }

		 [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions] 
		 protected virtual void Dispose(Boolean disposing) 
		 {
			 if(disposing) 
			 {
				// The disposing flag does not matter, because only native memory is released.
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
