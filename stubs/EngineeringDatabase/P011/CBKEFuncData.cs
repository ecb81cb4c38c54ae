// Stand-in for the native engineering library type CBKEFuncData (part 011): one function-data record of a function-block definition.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 112)]
    internal struct CBKEFuncData
    {
    }
}
