// Stand-in for the native record _OdtTrAssign of the operator station's operation database
// (header OdtTrAssign.h), which can't be had here. Only its size is declared: 48 bytes, the
// size TrAssignHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct _OdtTrAssign
{
}
