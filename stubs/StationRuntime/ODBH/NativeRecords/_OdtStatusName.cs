// Stand-in for the native record _OdtStatusName of the operator station's operation database
// (header OdtStatusName.h), which can't be had here: item name and status characters, 8 bytes
// each, 16 in all, the size OdtStatusNameHandle frees.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal unsafe struct _OdtStatusName
{
    public fixed byte itemName[8];
    public fixed byte statusChar[8];
}
