// Stand-in for the native engineering library type __POSITION (part 010): position (node) in a native list.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct __POSITION
    {
    }
}
