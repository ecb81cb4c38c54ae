// Stand-in for the native record _OdtTagHierNodeInfo of the operator station's operation
// database (header OdtTagHierNodeInfo.h), which can't be had here: 4 + 16 + 16 + 80 + 5 bytes,
// 3 of padding and five DWORDs, 144 in all, the size OdtTagHierNodeInfoNativeHandle frees.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
internal unsafe struct _OdtTagHierNodeInfo
{
    public uint tagHierID;
    public fixed byte tagHierName[16];
    public fixed byte longName[16];
    public fixed byte comment[80];
    public byte tagHierNo;
    public byte tagHierType;
    public byte elemType2;
    public byte hasView;
    public byte instType;
    public uint parentTagHierID;
    public uint childTagHierID;
    public uint siblingTagHierID;
    public uint contentsID;
    public uint contentsID2;
}
