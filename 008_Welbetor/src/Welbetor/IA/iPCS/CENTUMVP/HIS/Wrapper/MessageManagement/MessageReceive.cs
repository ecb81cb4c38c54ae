using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    /// <summary>
    /// Class for getting realtime alarm information or operation guide information
    /// Execution of the notice message request and the close request can be performed with the timing 
    /// of the construction and the destruction of the class. 
    /// </summary>    
    public partial class MessageReceive : IDisposable
    {
        //should be closed the 'Message Notice request' at the Dispose timing
        private int regId;

        /// <summary>
        /// The handle to wait event
        /// </summary>
        private Microsoft.Win32.SafeHandles.SafeWaitHandle waitHandle;
        private BKHMsNoticeMessage[] recvMessage;

        /// <summary>
        /// Flag for BgcMessageManager's calling Dispose Method
        /// If then true, do not need call Leave funcion.
        /// </summary>
        private bool isDisposing = false;

        /// <summary>
        /// Send a read request: BKHMsResetNotice will be called 
        /// before BKHMsReadNotice (occurred an access violation exception (C++)
        /// when call BKHMsReadNotice without BKHMsResetNotice)
        /// </summary>
        public virtual UInt64 BKHMsResetNotice()
        {
            Int64 retVal = 0;
            uint ret = Module1.BKHMsResetNotice(this.regId);
            // Any non-zero native status becomes a wrapper error code. A status of 0 is returned
            // as 0.
            if (ret != 0)
                retVal = BkCommon.ToErrorCode(System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Name, 65537u, true);

            // The long-to-ulong cast keeps the bit pattern, so a negative code comes out as a
            // large unsigned value.
            return (ulong)retVal;
        }

        /// <summary>
        /// Closes the registration passed in, which need not be this.regId.
        /// </summary>
        ulong BKHMsCloseNotice(int regId)
        {
            Int64 retVal = 0;
            uint ret = Module1.BKHMsCloseNotice(regId);
            if (ret != 0)
                retVal = BkCommon.ToErrorCode(System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Name, 65537u, true);

            return (ulong)retVal;
        }

        void _dispose()
        {
            _dispose2();
            isDisposing = true;
        }

        /// <summary>
        /// Steps run in this order: close the notice registration, close the wait handle, then drop
        /// the buffer. The return value of ToErrorCode is not used here.
        /// </summary>
        void _dispose2()
        {
            //De-Registration
            uint ret = Module1.BKHMsCloseNotice(this.regId);
            if (ret != 0)
                BkCommon.ToErrorCode(System.Reflection.MethodBase.GetCurrentMethod().Name, this.GetType().Name, 65537u, true);

            // Read into a local so the null check and Close act on the same reference.
            SafeWaitHandle swh = this.waitHandle;
            if (null != swh)
                swh.Close();

            this.recvMessage = null;
        }

        /// <summary>
        /// Both branches run _dispose2, so the native registration is closed either way. Only
        /// disposing = true sets isDisposing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                _dispose2();
                isDisposing = true;
            }
            else
            {
                //De-Registration
                _dispose2();
            }
        }

        /// <summary>
        /// Performs the procedure specified by the releasing managed and unmanaged resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
