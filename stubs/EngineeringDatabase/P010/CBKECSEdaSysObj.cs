// Stand-in for the native engineering library type CBKECSEdaSysObj (part 010): CS engineering system object, 44 bytes as the wrapper allocates.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 44)]
    internal struct CBKECSEdaSysObj
    {
    }
}
