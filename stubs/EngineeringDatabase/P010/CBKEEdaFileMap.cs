// Stand-in for the native engineering library type CBKEEdaFileMap (part 010): file map object; state in EngineeringDatabase.FileMap.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    internal struct CBKEEdaFileMap
    {
    }
}
