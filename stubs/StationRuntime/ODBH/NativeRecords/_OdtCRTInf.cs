// Stand-in for the native record _OdtCRTInf of the operator station's operation database
// (header OdtCRTInf.h), which can't be had here. Only its size is declared: 128 bytes, the
// size OdtCRTInfMarshaler frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 128)]
internal struct _OdtCRTInf
{
}
