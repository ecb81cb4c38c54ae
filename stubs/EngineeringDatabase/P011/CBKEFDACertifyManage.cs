// Stand-in for the native engineering library type CBKEFDACertifyManage (part 011): user certification object, 4 bytes as the wrapper allocates.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CBKEFDACertifyManage
    {
    }
}
