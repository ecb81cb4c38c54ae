// Stand-in for the native engineering library type CBKEEdaRefCom (part 011): unit (common) file reference object, 544 bytes as the wrapper allocates; state in EngineeringDatabase.RdbFile.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 544)]
    internal struct CBKEEdaRefCom
    {
    }
}
