// Stand-in for the native record _OdtProjectInf of the operator station's operation database
// (header OdtProjectInf.h), which can't be had here. Only its size is declared: 256 bytes, the
// size ProjectInfHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 256)]
internal struct _OdtProjectInf
{
}
