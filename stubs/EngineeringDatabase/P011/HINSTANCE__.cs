// Stand-in for the native engineering library type HINSTANCE__ (part 011): handle of a loaded resource library.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct HINSTANCE__
    {
    }
}
