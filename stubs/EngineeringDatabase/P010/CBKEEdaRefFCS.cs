// Stand-in for the native engineering library type CBKEEdaRefFCS (part 010): FCS file reference object, 556 bytes as the wrapper allocates; state in EngineeringDatabase.RdbFile.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 556)]
    internal struct CBKEEdaRefFCS
    {
    }
}
