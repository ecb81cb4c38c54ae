// Stand-in for the native engineering library type CFileProjectAtr (part 011): project attribute file (state: the current project's PJTATTR.edf).
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CFileProjectAtr
    {
    }
}
