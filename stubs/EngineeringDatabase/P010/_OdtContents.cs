// Stand-in for the native engineering library type _OdtContents (part 010): one 16-byte content entry (4 item bytes, offset, number, pitch).
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct _OdtContents
    {
    }
}
