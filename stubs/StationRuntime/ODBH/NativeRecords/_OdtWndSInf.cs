// Stand-in for the native record _OdtWndSInf of the operator station's operation database
// (header OdtWndSInf.h), which can't be had here. Only its size is declared: 40 bytes, the
// size OdtWndSInfMarshaler frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct _OdtWndSInf
{
}
