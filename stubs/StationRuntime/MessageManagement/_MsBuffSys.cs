// Stand-in for the native record _MsBuffSys of the operator station's message runtime, which can't be
// had here. Only its size is declared: 296 bytes, the marshalled size of MsBuffSystem, whose native
// copy it is. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 296)]
internal struct _MsBuffSys
{
}
