// Stand-in for the native engineering library type CBKEEdaLock (part 011): engineering lock object, 44 bytes as the wrapper allocates; the locks are kept in EngineeringDatabase.ProjectLocks.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 44)]
    internal struct CBKEEdaLock
    {
    }
}
