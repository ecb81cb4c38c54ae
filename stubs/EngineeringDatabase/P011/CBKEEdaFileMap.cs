// Stand-in for the native engineering library type CBKEEdaFileMap (part 011): file map object, 72 bytes as the wrapper allocates; map address at +16, map base at +16 + pointer size (EngineeringDatabase.FileMap).
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    internal struct CBKEEdaFileMap
    {
    }
}
