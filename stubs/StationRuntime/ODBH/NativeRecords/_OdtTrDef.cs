// Stand-in for the native record _OdtTrDef of the operator station's operation database
// (header OdtTrDef.h), which can't be had here. Only its size is declared: 32 bytes, the
// size TrDefHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct _OdtTrDef
{
}
