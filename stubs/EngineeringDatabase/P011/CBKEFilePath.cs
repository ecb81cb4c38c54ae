// Stand-in for the native engineering library type CBKEFilePath (part 011): path resolver object, 32 bytes as the wrapper allocates; state in EngineeringDatabase.PathResolver.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct CBKEFilePath
    {
    }
}
