// Stand-in for the native record _OdtCheckInf of the operator station's operation database
// (header OdtCheckInf.h), which can't be had here. Only its size is declared: 24 bytes, the
// size NativeCheckInfHolder frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct _OdtCheckInf
{
}
