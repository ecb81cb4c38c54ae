// Stand-in for the native record _OdtItemInf of the operator station's operation database
// (header OdtItemInf.h), which can't be had here. Only its size is declared: 152 bytes, the
// size OdtItemInfHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 152)]
internal struct _OdtItemInf
{
}
