// Stand-in for the native record _OdtStnNo of the operator station's operation database
// (header OdtStnNo.h), which can't be had here: one WORD, the 2 bytes StnNoHandle frees.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct _OdtStnNo
{
    public ushort stnNo;
}
