// Stand-in for the native engineering library type CBKEDrwUtil (part 011): control drawing utility object, 68 bytes as the wrapper allocates.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 68)]
    internal struct CBKEDrwUtil
    {
    }
}
