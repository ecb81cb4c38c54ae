using System;
using System.Runtime.InteropServices;
using System.Threading;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.BKHCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
	/// <summary>
	/// PDBH asynchronous class.
	/// </summary>
    public class PdbhProcessAsynchronous: IPdbhProcessAsynchronous	
    {
        /// <summary>
        /// Connection used by every call of this instance; it is disposed together with it.
        /// </summary>
        private PdbhCommon Common = null;
        private IPdbhOther other = null;
        /// <summary>
        /// Native request block; FreeReadParame releases it and the name strings each record points
        /// to.
        /// </summary>
        private unsafe PdbhManagementInformationCommon._PdReadReq* unmanageReqImage = null;
        private unsafe PdbhManagementInformationCommon._PdPrcsAns* unmanageAnsImage = null;
        /// <summary>
        /// Number of records in the request block whose three name pointers are freed one by one.
        /// </summary>
        private Int32 requestParamNum = 0;
        private IntPtr unmanageTbl = IntPtr.Zero;
        private Int32 tblSize = 0;
        private PdPrcsAns[] userAns = null;
        private Boolean disposed = false;

        /// <summary>
        /// Constructor for PdbhProcessAsynchronous class.
        /// </summary>
        /// <param name="projectName"> Project name.</param>
        /// <param name="readMax"> Number of records to acquire at one time.</param>
        /// <param name="hEvent"> Event handle.</param>
        public unsafe PdbhProcessAsynchronous(String projectName, Int32 readMax, EventWaitHandle hEvent)
        {
            Common = new PdbhCommon(projectName, readMax, hEvent);
            other = new PdbhOther();
            unmanageReqImage = null;
            unmanageAnsImage = null;
            requestParamNum = 0;
            unmanageTbl = IntPtr.Zero;
        }

        /// <summary>
        /// Constructor for PdbhProcessAsynchronous class.
        /// </summary>
        public unsafe PdbhProcessAsynchronous()
        {
            Common = new PdbhCommon();
            other = new PdbhOther();
            unmanageReqImage = null;
            unmanageAnsImage = null;
            requestParamNum = 0;
            unmanageTbl = IntPtr.Zero;
        }

        /// <summary>
        /// Finalizer for PdbhProcessAsynchronous class.
        /// </summary>
        ~PdbhProcessAsynchronous()
        {
            Dispose(false);
        }

        /// <summary>
        /// "Request cancellation" is executed with respect to the data process condition acquisition result.
        /// </summary>
        /// <returns>It returns BKHUtil.FUNCTION_SUCCESS in the case of success. The BKHifException is thrown by wrapper in the case of an error.</returns>
        public virtual unsafe UInt64 PdProCancel()
        {
            // The cancel goes to the connection held by Common, and its result is returned
            // unchanged.
            IntPtr handle = Common.PdbhPointer; 

			return other.PdProCancel(handle);
        }

        /// <summary>
        /// It frees the memory area secured within the instance.
        /// </summary>
        private unsafe void FreeReadParame()
        {
            if (unmanageReqImage != null)
            {
                int recordIndex = 0;
                if (0 < requestParamNum)
                {
                    int recordOffset = 0;
                    do
                    {
                        // Record recordIndex starts at byte offset recordOffset =
                        // recordIndex * sizeof(_PdReadReq), and its first three slots are
                        // separately allocated name pointers.
                        IntPtr* names = (IntPtr*)((byte*)unmanageReqImage + recordOffset);
                        Marshal.FreeHGlobal(names[0]);
                        // Each slot is zeroed after freeing so the block never holds a dangling
                        // pointer.
                        names[0] = IntPtr.Zero;
                        Marshal.FreeHGlobal(names[1]);
                        names[1] = IntPtr.Zero;
                        Marshal.FreeHGlobal(names[2]);
                        names[2] = IntPtr.Zero;
                        recordIndex++;
                        recordOffset += sizeof(PdbhManagementInformationCommon._PdReadReq);
                    }
                    while (recordIndex < requestParamNum);
                }
                // The outer block is freed last because the name pointers are read from inside it.
                Marshal.FreeHGlobal((IntPtr)unmanageReqImage);
                unmanageReqImage = null;
            }
			PdbhManagementInformationCommon._PdPrcsAns* pansTemp = unmanageAnsImage;
			if (pansTemp != null)
			{
				Marshal.FreeHGlobal((IntPtr)pansTemp);
				// Every pointer is reset to null here, so a second call frees nothing twice.
				unmanageAnsImage = null;
			}
            if (unmanageTbl != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(unmanageTbl);
                unmanageTbl = IntPtr.Zero;
            }
            userAns = null;
            // Resetting the count keeps a later call from walking records that no longer exist.
            requestParamNum = 0;
        }

        /// <summary>
        /// The Dispose method.
        /// </summary>
        /// <param name="disposing">The disposing flag.</param>
        protected virtual unsafe void Dispose(Boolean disposing)
        {
            // Both paths release the same resources; only explicit disposal sets disposed.
            if (disposing)
            {
                FreeReadParame();
                if (Common != null)
                {
                    Common.Dispose();
                }
                disposed = true;
            }
            else
            {
                FreeReadParame();
                if (Common != null)
                {
                    Common.Dispose();
                }
            }
        }

        /// <summary>
        /// The Dispose method.
        /// </summary>
        public unsafe void Dispose()
        {
            Dispose(true);
            // Keeps the finalizer from running the release a second time after an explicit
            // Dispose.
            GC.SuppressFinalize(this);
        }
    }		
}
