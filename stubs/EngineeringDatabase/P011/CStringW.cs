// Stand-in for the ATL wide string CStringW (part 011): a pointer-sized field holding the address
// of its NUL-terminated UTF-16 text.
using System.Runtime.InteropServices;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct CStringW
    {
        public char* m_pszData;
    }
}
