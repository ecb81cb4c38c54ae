// Stand-in for the native record _OdtItemCmnt of the operator station's operation database
// (header OdtItemCmnt.h), which can't be had here. Only its size is declared: 16 bytes, the
// size OdtItemCmntHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _OdtItemCmnt
{
}
