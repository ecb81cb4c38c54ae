// Stand-in for the native record _OdtStnNo of the operator station's operation database
// (header OdtStnNo.h), which can't be had here. Only its size is declared: 2 bytes, the
// size StnNoHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 2)]
internal struct _OdtStnNo
{
}
