// Stand-in for the native record _OdtDomTable of the operator station's operation database
// (header OdtDomTable.h), which can't be had here. Only its size is declared: 2 bytes, the
// size OdtDomTableHandle frees. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 2)]
internal struct _OdtDomTable
{
}
