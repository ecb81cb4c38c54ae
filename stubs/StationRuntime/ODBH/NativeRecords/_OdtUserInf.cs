// Stand-in for the native record _OdtUserInf of the operator station's operation database
// (header OdtUserInf.h), which can't be had here. Only its size is declared: 64 bytes, the
// size OdtUserInfNativeHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct _OdtUserInf
{
}
