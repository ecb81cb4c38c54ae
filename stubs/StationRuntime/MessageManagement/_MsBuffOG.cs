// Stand-in for the native record _MsBuffOG of the operator station's message runtime, which can't be
// had here. Only its size is declared: 320 bytes, the marshalled size of MsBuffOpeguide, whose native
// copy it is. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 320)]
internal struct _MsBuffOG
{
}
