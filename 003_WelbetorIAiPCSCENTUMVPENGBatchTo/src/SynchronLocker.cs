/*
 * Holds one boolean switch, false at first, that threads read and write under a private lock, so
 * each read sees the last completed write.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    class SynchronLocker
    {
        public bool ExecutionSwitch
        {
            get
            {
                bool status;
                // Each read and each write take the lock separately, so a read followed by a write
                // is not atomic.
                lock (lockerObject)
                {
                    status = statusLocker;
                }
                return status;
            }
            set { lock (lockerObject) { statusLocker = value; } }
        }

        object lockerObject = new object();

        bool statusLocker = false;
    }
}
