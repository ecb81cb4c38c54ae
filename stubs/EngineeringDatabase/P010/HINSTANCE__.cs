// Stand-in for the native engineering library type HINSTANCE__ (part 010): handle of a loaded resource library (see Module1.BKEEngLoadLibrary).
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct HINSTANCE__
    {
    }
}
