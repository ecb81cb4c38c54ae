// Stand-in for the native record _OdtTrAssign of the operator station's operation database
// (header OdtTrAssign.h), which can't be had here: 8+16+8 bytes of text, two WORDs, two floats
// and four bytes, 48 in all, the size TrAssignHandle frees.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal unsafe struct _OdtTrAssign
{
    public fixed byte assignPlant[8];
    public fixed byte assignTag[16];
    public fixed byte assignItem[8];
    public ushort array1;
    public ushort array2;
    public float trDispHigh;
    public float trDispLow;
    public byte trDispDP;
    public byte trDispForm;
    public byte assignType;
    public byte trExtFunc;
}
