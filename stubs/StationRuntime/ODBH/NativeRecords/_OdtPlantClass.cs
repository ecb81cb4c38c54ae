// Stand-in for the native record _OdtPlantClass of the operator station's operation database
// (header OdtPlantClass.h), which can't be had here. Only its size is declared: 32 bytes, the
// size OdtPlantClassHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct _OdtPlantClass
{
}
