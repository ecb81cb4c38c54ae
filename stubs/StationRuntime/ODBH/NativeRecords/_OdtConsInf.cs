// Stand-in for the native record _OdtConsInf of the operator station's operation database
// (header OdtConsInf.h), which can't be had here. Only its size is declared: 52 bytes, the
// size ConsInfHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 52)]
internal struct _OdtConsInf
{
}
