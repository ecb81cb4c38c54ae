// Stand-in for the native record _OdtContents of the operator station's operation database
// (header OdtContents.h), which can't be had here. Only its size is declared: 16 bytes, the
// size OdtContentsNativeHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _OdtContents
{
}
