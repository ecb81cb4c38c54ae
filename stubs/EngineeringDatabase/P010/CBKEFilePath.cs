// Stand-in for the native engineering library type CBKEFilePath (part 010): path resolver object; state in EngineeringDatabase.PathResolver.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct CBKEFilePath
    {
    }
}
