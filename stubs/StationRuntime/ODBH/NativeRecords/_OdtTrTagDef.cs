// Stand-in for the native record _OdtTrTagDef of the operator station's operation database
// (header OdtTrTagDef.h), which can't be had here: the fields of OdtTrTagDef in its order,
// 8+2+2+2+2+16+8+2+2+4+1+15 = 64 bytes, the size OdtTrTagDefNativeHandle frees.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal unsafe struct _OdtTrTagDef
{
    public fixed byte refStnName[8];
    public ushort refBlockNo;
    public ushort ownBlockNo;
    public ushort groupNo;
    public ushort penNo;
    public fixed byte tagName[16];
    public fixed byte itemName[8];
    public ushort array1;
    public ushort array2;
    public uint gatherPeriod;
    public byte gatherType;
    public fixed byte reserve[15];
}
