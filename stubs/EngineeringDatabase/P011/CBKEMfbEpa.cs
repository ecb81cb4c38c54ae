// Stand-in for the native engineering library type CBKEMfbEpa (part 011): function-block definition object, 176 bytes as the wrapper allocates.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 176)]
    internal struct CBKEMfbEpa
    {
    }
}
