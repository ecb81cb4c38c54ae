// Stand-in for the native engineering library type CBKEEdaRefTag (part 010): tag file reference object, 532 bytes as the wrapper allocates; state in EngineeringDatabase.RdbFile.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 532)]
    internal struct CBKEEdaRefTag
    {
    }
}
