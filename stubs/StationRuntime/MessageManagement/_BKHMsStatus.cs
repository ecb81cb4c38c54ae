// Stand-in for the native record _BKHMsStatus of the operator station's message runtime, which
// can't be had here: alarm and flash status, one signed byte each, as BKHMsStatus lays them out.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct _BKHMsStatus
{
    public sbyte alarm;
    public sbyte flash;
}
