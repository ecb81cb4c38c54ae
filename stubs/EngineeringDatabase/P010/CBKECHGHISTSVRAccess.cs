// Stand-in for the native engineering library type CBKECHGHISTSVRAccess (part 010): change-history server access (its calls are static).
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CBKECHGHISTSVRAccess
    {
    }
}
