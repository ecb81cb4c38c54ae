// Stand-in for the native record _OdtStatusName of the operator station's operation database
// (header OdtStatusName.h), which can't be had here. Only its size is declared: 16 bytes, the
// size OdtStatusNameHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _OdtStatusName
{
}
