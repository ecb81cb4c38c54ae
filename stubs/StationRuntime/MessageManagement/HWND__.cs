// Stand-in for the native window-handle type HWND__ of the Windows headers, which the message
// runtime's change registration takes a pointer to. Only the pointer's value is used.
internal struct HWND__
{
    public int unused;
}
