// Stand-in for the native engineering libraries that part 004 calls as static members of its
// Module1 (C++/CLI global functions): operator delete, the lock release
// (CBKEEdaLock_Unlock) and the ATL lock handle copy/destroy (LockHandle_Assign,
// LockHandle_Destructor), forwarding to the state kept in the EngineeringDatabase classes.
using ATL;
using EngineeringDatabase;

namespace CENTUMVP.ENG.UTY.HISCVLIB
{
    internal static unsafe class Module1
    {
        public static void delete(void* block)
        {
            NativeObjects.Free(block);
        }

        /// <summary>Releases a lock; NotLocked when it holds none.</summary>
        public static uint CBKEEdaLock_Unlock(CBKEEdaLock* self)
        {
            return NativeObjects.State<ProjectLocks>(self).Unlock();
        }

        /// <summary>Copies the handle s into p.</summary>
        public static void LockHandle_Assign(LockHandle* p, LockHandle* s)
        {
            *(int*)p = *(int*)s;
        }

        /// <summary>Clears the handle.</summary>
        public static void LockHandle_Destructor(LockHandle* p)
        {
            *(int*)p = 0;
        }
    }
}
