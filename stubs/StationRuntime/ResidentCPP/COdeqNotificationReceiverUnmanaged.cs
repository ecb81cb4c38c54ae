// Stand-in for the native ODEQ notification receiver of the alarm-setpoint resident program
// (C++ class COdeqNotificationReceiverUnmanaged), which can't be had here. It is a plain native
// record (COdeqNotificationReceiver allocates it with AllocHGlobal) that holds the number of its
// receiver in the station runtime's ODEQ notification (StationRuntime.OdeqEqualizer).
using StationRuntime;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.ResidentCPP.ODEQ.Internal
{
    internal struct COdeqNotificationReceiverUnmanaged
    {
        private int receiverId;

        public bool Initialize()
        {
            receiverId = OdeqEqualizer.CreateReceiver();
            return receiverId != 0;
        }

        public bool GetSignalForOdeqChange()
        {
            return OdeqEqualizer.OpenChangeSignal(receiverId);
        }

        public bool EntryForWaitingEvent()
        {
            return OdeqEqualizer.Entry(receiverId);
        }

        public bool WaitForEqualizeSignal()
        {
            return OdeqEqualizer.Wait(receiverId);
        }

        public void DisarmEqualizeEvent()
        {
            OdeqEqualizer.Disarm(receiverId);
        }

        public bool IsLastEqualizeSucceeded()
        {
            return OdeqEqualizer.LastSucceeded(receiverId);
        }

        public void Cleanup()
        {
            OdeqEqualizer.Leave(receiverId);
        }

        public void Close()
        {
            OdeqEqualizer.Close(receiverId);
            receiverId = 0;
        }
    }
}
