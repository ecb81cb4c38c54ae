// Stand-in for the native engineering lock object CBKEEdaLock (part 004); the locks are kept in
// EngineeringDatabase.ProjectLocks.
using System.Runtime.InteropServices;

namespace CENTUMVP.ENG.UTY.HISCVLIB
{
    [StructLayout(LayoutKind.Sequential, Size = 44)]
    internal struct CBKEEdaLock
    {
    }
}
