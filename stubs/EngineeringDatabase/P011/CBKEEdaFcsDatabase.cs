// Stand-in for the native engineering library type CBKEEdaFcsDatabase (part 011): FCS (control custom) database object; state in EngineeringDatabase.FcsDatabase.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CBKEEdaFcsDatabase
    {
    }
}
