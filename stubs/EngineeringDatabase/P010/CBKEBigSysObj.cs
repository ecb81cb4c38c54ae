// Stand-in for the native engineering library type CBKEBigSysObj (part 010): large-system object, 72 bytes as the wrapper allocates.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    internal struct CBKEBigSysObj
    {
    }
}
