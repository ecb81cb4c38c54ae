// Stand-in for the native record _OdtStnInf of the operator station's operation database
// (header OdtStnInf.h), which can't be had here. Only its size is declared: 256 bytes, the
// size NativeBufferHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 256)]
internal struct _OdtStnInf
{
}
