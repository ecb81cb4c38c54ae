// Stand-in for the native record _OdtNames of the operator station's operation database
// (header OdtNames.h), which can't be had here: one name of 8 bytes, the size OdtNamesHandle frees.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal unsafe struct _OdtNames
{
    public fixed byte name[8];
}
