// Stand-in for the operator station's operation-database equalization (ODEQ) notification, which
// can't be had here. It keeps the receivers the station runtime has handed out: each one can
// open the change signal, enter the waiting list, wait, be disarmed and closed. Equalize(...)
// is the station side: it ends one equalization with its result and signals every receiver on
// the waiting list.
using System.Collections.Generic;
using System.Threading;

namespace StationRuntime
{
    public static class OdeqEqualizer
    {
        private sealed class Receiver
        {
            public readonly AutoResetEvent Signal = new AutoResetEvent(false);
            public bool SignalOpened;
            public bool Entered;
            public bool NoticePending;
            public bool Disarmed;
            public bool LastSucceeded;
        }

        private static readonly Dictionary<int, Receiver> receivers = new Dictionary<int, Receiver>();
        private static int lastId;

        /// <summary>
        /// Ends one equalization of the operation database with the given result and signals the
        /// receivers waiting for it.
        /// </summary>
        public static void Equalize(bool succeeded)
        {
            lock (receivers)
            {
                foreach (Receiver receiver in receivers.Values)
                {
                    if (receiver.Entered)
                    {
                        receiver.LastSucceeded = succeeded;
                        receiver.NoticePending = true;
                        receiver.Signal.Set();
                    }
                }
            }
        }

        internal static int CreateReceiver()
        {
            lock (receivers)
            {
                int id = ++lastId;
                receivers.Add(id, new Receiver());
                return id;
            }
        }

        internal static bool OpenChangeSignal(int id)
        {
            lock (receivers)
            {
                Receiver receiver;
                if (!receivers.TryGetValue(id, out receiver))
                {
                    return false;
                }
                receiver.SignalOpened = true;
                return true;
            }
        }

        internal static bool Entry(int id)
        {
            lock (receivers)
            {
                Receiver receiver;
                if (!receivers.TryGetValue(id, out receiver) || !receiver.SignalOpened)
                {
                    return false;
                }
                receiver.Entered = true;
                return true;
            }
        }

        internal static void Leave(int id)
        {
            lock (receivers)
            {
                Receiver receiver;
                if (receivers.TryGetValue(id, out receiver))
                {
                    receiver.Entered = false;
                }
            }
        }

        /// <summary>
        /// Blocks until an equalization ends (true) or the receiver is disarmed or was never
        /// entered (false).
        /// </summary>
        internal static bool Wait(int id)
        {
            Receiver receiver;
            lock (receivers)
            {
                if (!receivers.TryGetValue(id, out receiver) || !receiver.Entered)
                {
                    return false;
                }
            }
            while (true)
            {
                receiver.Signal.WaitOne();
                lock (receivers)
                {
                    if (receiver.Disarmed)
                    {
                        receiver.Disarmed = false;
                        return false;
                    }
                    if (receiver.NoticePending)
                    {
                        receiver.NoticePending = false;
                        return true;
                    }
                }
            }
        }

        internal static void Disarm(int id)
        {
            lock (receivers)
            {
                Receiver receiver;
                if (receivers.TryGetValue(id, out receiver))
                {
                    receiver.Disarmed = true;
                    receiver.Signal.Set();
                }
            }
        }

        internal static bool LastSucceeded(int id)
        {
            lock (receivers)
            {
                Receiver receiver;
                return receivers.TryGetValue(id, out receiver) && receiver.LastSucceeded;
            }
        }

        internal static void Close(int id)
        {
            lock (receivers)
            {
                Receiver receiver;
                if (receivers.TryGetValue(id, out receiver))
                {
                    receivers.Remove(id);
                    receiver.Signal.Close();
                }
            }
        }
    }
}
