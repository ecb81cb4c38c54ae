// Stand-in for the native engineering library type CBKECHGHistLog (part 010): change-history log record; state in EngineeringDatabase.HistRecord.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct CBKECHGHistLog
    {
    }
}
