// Stand-in for the native engineering library type CBKEFcsMatrixEpa (part 011): matrix table object, 56 bytes as the wrapper allocates; it reads the matrix files (EngineeringDatabase.MatrixTables).
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    internal struct CBKEFcsMatrixEpa
    {
    }
}
