// Stand-in for the native engineering library type CBKESVFileFcsl (part 011): system view FCS file object.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CBKESVFileFcsl
    {
    }
}
