// Stand-in for the native record _OdtTrDspAssign of the operator station's operation database
// (header OdtTrDspAssign.h), which can't be had here. Only its size is declared: 592 bytes, the
// size OdtTrDspAssignMarshaler frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 592)]
internal struct _OdtTrDspAssign
{
}
