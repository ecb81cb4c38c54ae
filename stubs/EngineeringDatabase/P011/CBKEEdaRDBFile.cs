// Stand-in for the native engineering library type CBKEEdaRDBFile (part 011): database file base of the reference objects; state in EngineeringDatabase.RdbFile.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 532)]
    internal struct CBKEEdaRDBFile
    {
    }
}
