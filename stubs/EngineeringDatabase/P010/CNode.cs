// Stand-in for the native engineering library type CNode (part 010): node of a native list: next node at +0, item at +8.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CNode
    {
    }
}
