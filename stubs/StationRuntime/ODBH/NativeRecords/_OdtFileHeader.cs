// Stand-in for the native record _OdtFileHeader of the operator station's operation database
// (header OdtFileHeader.h), which can't be had here. Only its size is declared: 512 bytes, the
// size OdtFileHeaderNativeHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 512)]
internal struct _OdtFileHeader
{
}
