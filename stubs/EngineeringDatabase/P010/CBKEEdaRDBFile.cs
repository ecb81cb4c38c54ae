// Stand-in for the native engineering library type CBKEEdaRDBFile (part 010): the database file base of the unit, FCS and tag reference objects; what it holds is kept in EngineeringDatabase.RdbFile.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 532)]
    internal struct CBKEEdaRDBFile
    {
    }
}
