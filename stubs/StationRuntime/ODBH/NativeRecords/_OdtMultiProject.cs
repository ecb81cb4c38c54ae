// Stand-in for the native record _OdtMultiProject of the operator station's operation database
// (header OdtMultiProject.h), which can't be had here. Only its size is declared: 384 bytes, the
// size OdtMultiProjectHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 384)]
internal struct _OdtMultiProject
{
}
