// Stand-in for the native record _OdtWndFullInf of the operator station's operation database
// (header OdtWndFullInf.h), which can't be had here. Only its size is declared: 116 bytes, the
// size OdtWndFullInfMarshaler frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 116)]
internal struct _OdtWndFullInf
{
}
