// Stand-in for the native record _MsBuffAL of the operator station's message runtime, which can't be
// had here. Only its size is declared: 144 bytes, the marshalled size of MsBuffAlarm, whose native
// copy it is. No wrapper reads its fields.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 144)]
internal struct _MsBuffAL
{
}
