// Stand-in for the native engineering library type CBKEFDAHistLog (part 010): audit-trail log record; state in EngineeringDatabase.HistRecord.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct CBKEFDAHistLog
    {
    }
}
