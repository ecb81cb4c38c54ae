// Stand-in for the native engineering library type CEditFile (part 011): edit file object.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CEditFile
    {
    }
}
