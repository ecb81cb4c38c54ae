// Stand-in for the native engineering lock object CBKEEdaLock (part 010), 44 bytes; the locks are
// kept in EngineeringDatabase.ProjectLocks.
using System.Runtime.InteropServices;
using EngineeringDatabase;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 44)]
    internal unsafe struct CBKEEdaLock
    {
        public static uint Unlock(CBKEEdaLock* self)
        {
            return NativeObjects.State<ProjectLocks>(self).Unlock();
        }
    }
}
