/*
 * Wraps a natively allocated ODEQ change receiver so managed code can wait for equalize
 * notifications and check their outcome. The constructor allocates unmanaged memory for the
 * receiver and initializes it. The expected order is: construct, call Initialize to get the change
 * signal and register for the event, then call WaitForNotification and CheckIfEqualizeSuccessed.
 * Cancel disarms the event, and Cleanup or Dispose frees the unmanaged block. The single pointer
 * field is the only shared state, and a null pointer makes each method throw, do nothing or return
 * false.
 */
using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.ResidentCPP.ODEQ.Internal;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.Log;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.CustomException;
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.ResidentCPP.ODEQ
{
    /// <summary>
    ///  COdeqNotificationReceiver
    /// </summary>
    public class COdeqNotificationReceiver : IDisposable
    {
        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        unsafe public COdeqNotificationReceiver()
        {
            //create unmanaged receiver.
            COdeqNotificationReceiverUnmanaged* pReceiver = (COdeqNotificationReceiverUnmanaged*)Marshal.AllocHGlobal(sizeof(COdeqNotificationReceiverUnmanaged));
            *pReceiver = new COdeqNotificationReceiverUnmanaged();
            // The block comes from AllocHGlobal, so it must later be released with FreeHGlobal,
            // which Cleanup does.
            m_pOdeqReceiverUnmanaged = pReceiver;
            if (!m_pOdeqReceiverUnmanaged->Initialize())
            {
                // After a failed native initialization, Initialize and WaitForNotification throw,
                // Cancel does nothing and CheckIfEqualizeSuccessed returns false.
                m_pOdeqReceiverUnmanaged = null;
            }
        }
        #endregion

        #region Public methods.
        /// <summary>
        /// Cleanup routine.
        /// </summary>
        unsafe public void Cleanup()
        {
            if (m_pOdeqReceiverUnmanaged != null)
            {
                // Native cleanup runs before Close and before the memory is freed, because both
                // calls dereference the block.
                m_pOdeqReceiverUnmanaged->Cleanup();
                if (m_pOdeqReceiverUnmanaged != null)
                {
                    m_pOdeqReceiverUnmanaged->Close();
                    Marshal.FreeHGlobal((IntPtr)m_pOdeqReceiverUnmanaged);
                }

                // Nulling the field makes a second Cleanup, such as Dispose after a failed
                // Initialize, do nothing.
                m_pOdeqReceiverUnmanaged = null;
            }
        }

        /// <summary>
        /// Initialize Odeq receiver.
        /// </summary>
        unsafe public bool Initialize()
        {
            // Throwing here separates a receiver that was never created from a signal setup
            // failure, which returns false.
            if (m_pOdeqReceiverUnmanaged == null)
            {
                throw new ASPUnexpectedApplicationProcessingException("ODEQ receiver (Unmanaged) is not opened.");
            }

            // - Get signal for ODEQ change 
            if (!m_pOdeqReceiverUnmanaged->GetSignalForOdeqChange())
            {
                LogUtil.Write(LogType.INFORMATION, null, "Failed to Open Odeq change receiver (unmanaged)");
                // A failure here releases the native receiver, so calling Initialize again on this
                // instance throws.
                this.Cleanup();
                return false;
            }

            //  - Set own signal to be active so that this prog can respond for that event
            if (!m_pOdeqReceiverUnmanaged->EntryForWaitingEvent())
            {
                LogUtil.Write(LogType.INFORMATION, null, "Failed to Entry change event to Odeq Receiver (unmanaged)");
                this.Cleanup();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Cancel notification.
        /// </summary>
        unsafe public void Cancel()
        {
            // Does nothing when the receiver was never created or is already cleaned up.
            if (m_pOdeqReceiverUnmanaged != null)
            {
                m_pOdeqReceiverUnmanaged->DisarmEqualizeEvent();
            }
        }

        /// <summary>
        /// Wait for notification.
        /// </summary>
        unsafe public bool WaitForNotification()
        {
            if (m_pOdeqReceiverUnmanaged == null)
            {
                throw new ASPUnexpectedApplicationProcessingException("ODEQ receiver (Unmanaged) is not created yet.");
            }
            // The native result is returned as is.
            return m_pOdeqReceiverUnmanaged->WaitForEqualizeSignal();
        }

        /// <summary>
        /// CheckIfEqualizeSuccessed.
        /// </summary>
        unsafe public bool CheckIfEqualizeSuccessed()
        {
            if (m_pOdeqReceiverUnmanaged != null)
            {
                return m_pOdeqReceiverUnmanaged->IsLastEqualizeSucceeded();
            }
            // A missing receiver also gives false, so callers cannot tell it apart from a failed
            // equalize.
            return false;
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Disposing process.
        /// </summary>
        /// <param name="isDispose"></param>
        protected virtual void Dispose(bool isDispose)
        {
            // Dispose pattern
            if (isDispose)
            {
                // Only the explicit dispose path cleans up, so the unmanaged block is freed only
                // through Dispose or Cleanup.
                this.Cleanup();
            }
        }

        /// <summary>
        /// Null means the receiver was never created, failed to initialize, or was cleaned up.
        /// </summary>
        unsafe COdeqNotificationReceiverUnmanaged* m_pOdeqReceiverUnmanaged;

        /// <summary>
        /// Call for disposing this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
