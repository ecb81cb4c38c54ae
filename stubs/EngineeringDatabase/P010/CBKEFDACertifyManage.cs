// Stand-in for the native engineering library type CBKEFDACertifyManage (part 010): user certification object.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CBKEFDACertifyManage
    {
    }
}
